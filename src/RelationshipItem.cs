using UnityEngine;
using Assets.GameLogic.GameModules.RelationshipModule;

/// <summary>
/// One row of the friends panel; clicking it selects the row and opens a menu to view the player's
/// profile or remove them from the list shown.
/// </summary>
public class RelationshipItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel ProfessionLabel;
    public UILabel MoodLabel;
    public UILabel OnlineLabel;
    public UISlicedSprite HLBg;
    public PlayerInfoFriend Info;

    void Awake()
    {
        HLBg.enabled = false;
    }

    public void ResetItem(PlayerInfoFriend data)
    {
        Info = data;
        NameLabel.text = data.Name;
        LevelLabel.text = data.Level.ToString();
        ProfessionLabel.text = data.Profession;
        MoodLabel.text = data.Mood;
        OnlineLabel.text = Localization.GetString(data.Online ? "relationship_online_state" : "relationship_offline_state");
    }

    void OnClick()
    {
        RelationshipUI.Instance.SelectItem(this);
        UIRelationshipTip.Instance.Show(gameObject,
            Localization.GetString("armygroup_position_4"), "OnViewInfo",
            Localization.GetString("relationship_delete"), "OnDelete");
    }

    void OnViewInfo()
    {
        RelationshipManager.Instance.RequestPlayerInfos(Info.Name, RelationshipUI.Instance.gameObject.name);
    }

    /// <summary>
    /// The delete code is the add code of the list shown plus one.
    /// </summary>
    void OnDelete()
    {
        RelationOp op = RelationOp.RELATION_OP_DEL;
        switch (RelationshipUI.Instance.currentView)
        {
            case RelationshipUI.ViewType.Enemies:
                op = RelationOp.RELATION_OP_DEL_ENEMY;
                break;
            case RelationshipUI.ViewType.Blacklist:
                op = RelationOp.RELATION_OP_DEL_BLACKLIST;
                break;
            case RelationshipUI.ViewType.RecentContacts:
                return;
        }
        RelationshipManager.Instance.SendOp(Info.GUID, Info.Name, (byte)op);
    }

    public void HLItem()
    {
        HLBg.enabled = true;
    }

    public void HideHL()
    {
        HLBg.enabled = false;
    }
}
