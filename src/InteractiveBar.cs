/*
 * Floating label bar for an interactive object: SetName and SetIcon fill or hide its label and
 * sprite, clicks are forwarded to EventReciever, and the world map open event switches its
 * collider on and off.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.TeachingModule;


public class InteractiveBar : MonoBehaviour
{
    public UILabel NameUI;
    public UISprite IconUI;
    public BoxCollider box;
    public GameObject EventReciever
    {
        get;
        set;
    }
    void Awake()
    {
        // Subscribes only if the world map module exists then; the handler is removed in OnDestroy.
        if (Module<WorldmapModule>.Instance != null)
        {
            Module<WorldmapModule>.Instance.worldMapOpenEvent += new WorldmapModule.WorldMapOpenEventHandle(OpenBox);
        }
    }

    void OnDestroy()
    {
        if (Module<WorldmapModule>.Instance != null)
        {
            // A new delegate over the same method and target compares equal, so this removes the
            // one added in Awake.
            Module<WorldmapModule>.Instance.worldMapOpenEvent -= new WorldmapModule.WorldMapOpenEventHandle(OpenBox);
        }
    }


    public void SetName(string name)
    {
        // A null name hides the label and leaves its old text in place.
        NameUI.enabled = name != null;
        if (name != null)
        {
            NameUI.text = name;
        }
    }

    public void SetIcon(string iconName)
    {
        // A null or empty name hides the sprite instead of setting it.
        if(iconName != null && iconName != string.Empty)
        {
            IconUI.spriteName = iconName;
            IconUI.enabled = true;
        }
        else
        {
            IconUI.enabled = false;
        }
    }

    void OnClick()
    {
        // SendMessage calls OnClick on the receiver's scripts, so EventReciever must be set before
        // the bar is clicked.
        EventReciever.SendMessage("OnClick");
    }
    private void OpenBox(bool isOpen)
    {
        if (box != null)
        {
            // While the collider is disabled, the bar receives no clicks.
            box.enabled = isOpen;     
        }

    }


}
