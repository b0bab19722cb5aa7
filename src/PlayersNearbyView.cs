using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.RelationshipModule;

/// <summary>
/// The friends panel's "PlayersNearby" block: the players on the same map, one row each, asked for
/// page by page while it is open; a tap on a row shows that player.
/// </summary>
public class PlayersNearbyView : MonoBehaviour
{
    public GameObject PlayersNearbyItem;

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            RelationshipManager.Instance.RefreshNearbyListEventHandler += InitialList;
            RelationshipManager.Instance.RequestPlayersNearby(0);
        }
        else
            RelationshipManager.Instance.RefreshNearbyListEventHandler -= InitialList;
    }

    void InitialList(List<PlayerInfoNearby> list, bool clear)
    {
        while (transform.childCount < list.Count)
            NGUITools.AddChild(gameObject, PlayersNearbyItem);
        while (list.Count < transform.childCount)
            DestroyImmediate(transform.GetChild(transform.childCount - 1).gameObject);
        for (int i = 0; i < list.Count; i++)
        {
            Transform row = transform.GetChild(i);
            row.localPosition = new Vector3(0, -50 * i, 0);
            row.GetComponent<PlayersNearbyItem>().ResetItem(list[i]);
        }
    }
}

/// <summary>One row of the nearby players.</summary>
public class PlayersNearbyItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel ArmyLabel;
    public UISprite Icon;
    private PlayerInfoNearby _info;

    public void ResetItem(PlayerInfoNearby info)
    {
        _info = info;
        NameLabel.text = info.Name;
        LevelLabel.text = info.Level.ToString();
        ArmyLabel.text = info.Army;
        Icon.spriteName = info.Icon;
    }

    void OnClick()
    {
        RelationshipManager.Instance.RequestPlayerInfos(_info.Name, "PlayersNearby");
    }
}
