// Stand-in for NGUI 2's UIPopupList: a drop-down of string items. A tap opens a "Drop-down List" child with one tappable item object per entry.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public delegate void OnSelectionChange(string item);
    public delegate bool ItemAvailable(string item);
    public delegate void UnavailableItemClick(string item);

    public static UIPopupList current;

    public List<string> items = new List<string>();
    public UILabel textLabel;
    public bool isLocalized;
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public OnSelectionChange onSelectionChange;
    /// <summary>Asked before an item is chosen; an unavailable item is not selected.</summary>
    public ItemAvailable isItemAvilable;
    /// <summary>Told when an unavailable item is tapped.</summary>
    public UnavailableItemClick unavailableItemClickHandler;

    [SerializeField] string mSelectedItem;
    GameObject mChild;

    public string selection
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (textLabel != null) textLabel.text = isLocalized ? Localization.GetString(value) : value;
            current = this;
            if (onSelectionChange != null) onSelectionChange(mSelectedItem);
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
            current = null;
        }
    }

    void OnClick()
    {
        if (!enabled) return;
        if (mChild != null) { Close(); return; }
        mChild = new GameObject("Drop-down List");
        mChild.layer = gameObject.layer;
        mChild.transform.parent = transform;
        foreach (string item in items)
        {
            UILabel lbl = NGUITools.AddWidget<UILabel>(mChild);
            lbl.name = item;
            lbl.text = isLocalized ? Localization.GetString(item) : item;
            lbl.gameObject.AddComponent<UIPopupListItem>().Setup(this, item);
        }
    }

    /// <summary>Chooses a tapped item (if it is available: asked with the text the entry shows) and closes the list.</summary>
    public void Choose(string item)
    {
        string shown = isLocalized ? Localization.GetString(item) : item;
        if (isItemAvilable != null && !isItemAvilable(shown))
        {
            if (unavailableItemClickHandler != null) unavailableItemClickHandler(shown);
        }
        else selection = item;
        Close();
    }

    void Close()
    {
        if (mChild == null) return;
        mChild.transform.parent = null;
        Destroy(mChild);
        mChild = null;
    }
}

/// <summary>One entry of an open UIPopupList; a tap chooses it.</summary>
public class UIPopupListItem : MonoBehaviour
{
    UIPopupList mList;
    string mItem;

    public void Setup(UIPopupList list, string item) { mList = list; mItem = item; }

    void OnClick() { if (mList != null) mList.Choose(mItem); }
}
