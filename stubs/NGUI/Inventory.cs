// Stand-in for NGUI 2's bundled inventory example scripts: InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot and UICursor (a sprite following the pointer).
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }

    public int id16;
    public string name;
    public string description;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
    public UIAtlas iconAtlas;
    public string iconName = "";
}

[System.Serializable]
public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary, _LastDoNotUse }

    [SerializeField] int mBaseItemID;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;
    InvBaseItem mBaseItem;

    public int baseItemID { get { return mBaseItemID; } }
    public InvBaseItem baseItem { get { if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID); return mBaseItem; } }

    public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
    static InvDatabase[] mList;
    static bool mIsDirty = true;

    /// <summary>The databases present in the scenes (found again after one is enabled or disabled).</summary>
    public static InvDatabase[] list
    {
        get
        {
            if (mIsDirty || mList == null)
            {
                mIsDirty = false;
                List<InvDatabase> found = new List<InvDatabase>();
                foreach (Object o in Object.FindObjectsOfType(typeof(InvDatabase))) found.Add((InvDatabase)o);
                mList = found.ToArray();
            }
            return mList;
        }
    }

    public int databaseID;
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable() { mIsDirty = true; }
    void OnDisable() { mIsDirty = true; }

    /// <summary>Finds an item by its 32-bit id: database id in the high 16 bits, item id in the low 16.</summary>
    public static InvBaseItem FindByID(int id32)
    {
        int dbID = id32 >> 16;
        int itemID = id32 & 0xFFFF;
        foreach (InvDatabase db in list)
        {
            if (db.databaseID != dbID) continue;
            foreach (InvBaseItem item in db.items) if (item.id16 == itemID) return item;
        }
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    InvGameItem[] mItems;

    /// <summary>Puts <paramref name="item"/> into <paramref name="slot"/> and returns what was there.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        InvBaseItem baseItem = item != null ? item.baseItem : null;
        if (slot == InvBaseItem.Slot.None) return item;
        if (baseItem != null && baseItem.slot != slot) return item;
        if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
        InvGameItem prev = mItems[(int)slot - 1];
        // Unlike NGUI's InvEquipment, this stub only stores the item and shows nothing on the
        // character's attachment points.
        mItems[(int)slot - 1] = item;
        return prev;
    }

    /// <summary>Equips the item in its own slot; returns what it replaced.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null) return null;
        InvBaseItem baseItem = item.baseItem;
        return baseItem != null ? Replace(baseItem.slot, item) : item;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        if (slot == InvBaseItem.Slot.None || mItems == null) return null;
        int index = (int)slot - 1;
        return index < mItems.Length ? mItems[index] : null;
    }
}

/// <summary>A slot that shows an item; a tap picks its item up onto the cursor or drops the carried one in.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
    public UISprite icon;
    public UILabel label;

    static InvGameItem mDraggedItem;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick()
    {
        if (mDraggedItem != null)
        {
            // No grab, place or error sound plays in this stub, unlike NGUI's UIItemSlot.
            mDraggedItem = Replace(mDraggedItem);
            UpdateCursor();
        }
        else if (observedItem != null)
        {
            mDraggedItem = Replace(null);
            UpdateCursor();
        }
    }

    static void UpdateCursor()
    {
        if (mDraggedItem != null && mDraggedItem.baseItem != null) UICursor.Set(mDraggedItem.baseItem.iconAtlas, mDraggedItem.baseItem.iconName);
        else UICursor.Clear();
    }

    void Update()
    {
        InvGameItem item = observedItem;
        InvBaseItem bi = item != null ? item.baseItem : null;
        if (icon != null)
        {
            icon.enabled = bi != null;
            if (bi != null) { icon.atlas = bi.iconAtlas; icon.spriteName = bi.iconName; }
        }
        // An empty slot gets an empty label here, where NGUI puts back the label's first text.
        if (label != null) label.text = bi != null ? bi.name : "";
    }
}

public class UICursor : MonoBehaviour
{
    /// <summary>The scene's cursor (public in this project).</summary>
    public static UICursor mInstance;

    public Camera uiCamera;

    UISprite mSprite;
    UIAtlas mAtlas;
    string mSpriteName;

    void Awake() { mInstance = this; }
    void OnDestroy() { if (mInstance == this) mInstance = null; }

    void Start()
    {
        mSprite = GetComponentInChildren<UISprite>();
        if (mSprite != null) { mAtlas = mSprite.atlas; mSpriteName = mSprite.spriteName; }
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }

    /// <summary>Follows the pointer.</summary>
    void Update()
    {
        // Without a UI camera this stub leaves the cursor where it is, where NGUI places it by
        // screen pixels.
        if (mSprite == null || uiCamera == null || mSprite.atlas == null) return;
        Vector3 pos = Input.mousePosition;
        pos.x = Mathf.Clamp01(pos.x / Screen.width);
        pos.y = Mathf.Clamp01(pos.y / Screen.height);
        transform.position = uiCamera.ViewportToWorldPoint(pos);
    }

    /// <summary>Shows a sprite on the cursor.</summary>
    public static void Set(UIAtlas atlas, string sprite)
    {
        if (mInstance == null || mInstance.mSprite == null) return;
        mInstance.mSprite.atlas = atlas;
        mInstance.mSprite.spriteName = sprite;
        mInstance.mSprite.MakePixelPerfect();
        mInstance.Update();
    }

    /// <summary>Puts the cursor's own sprite back.</summary>
    public static void Clear()
    {
        if (mInstance != null && mInstance.mSprite != null) Set(mInstance.mAtlas, mInstance.mSpriteName);
    }
}
