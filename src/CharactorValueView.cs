/*
 * Shows the master player's currencies and similar values as a two-column list of icon, name and
 * amount. CharactorValueUIView makes itself the static Instance in Awake and reads attribute board
 * entries 1 to 12 into MasterAttributeData records, skipping missing ones. Each time its UI block
 * opens, it passes the records to CharactorValueList, which grows or shrinks its children to match
 * and fills one CharactorValueItem per record. Clicking an item goes through the static Instance
 * to the list, which highlights only that item, and then shows a tooltip with its name, function
 * and output.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;

public class CharactorValueItem : MonoBehaviour {
	public UILabel NameLabel;
	public UILabel CountLabel;
	public UISprite Icon;
	public UISlicedSprite HLBg;

    /// <summary>
    /// Set by ResetItem and read by OnClick for the tooltip text.
    /// </summary>
    private MasterAttributeData _info = null;

    public void ResetItem(MasterAttributeData data) {
        // The highlight is cleared even when data is null; in that case the labels and icon keep
        // their old content.
        HLCell(false);
        if(data == null) {
            return;
        }
        _info               = data;
        NameLabel.text      = data.Name;
        CountLabel.text     = Assets.Core.Helper.WelnoRio.ShortenNumberString(GetCount(data.ID));
        Icon.spriteName     = data.IconName;

    }

    void OnClick() {
        // Depends on CharactorValueUIView.Instance having been set in that view's Awake.
        CharactorValueUIView.Instance.HLCell(this);
        string showInfo   = string.Format(Localization.GetString("value_name"),_info.Name);
        showInfo         += "\n" + string.Format(Localization.GetString("value_function"),_info.Function);
        showInfo         += "\n" + string.Format(Localization.GetString("value_output"),_info.Output);

        UITextTip.Instance.ShowText(showInfo);
    }


    public void HLCell(bool isFlash) {
        HLBg.enabled = isFlash;
    }

    /// <summary>
    /// IDs 1 to 9 map to master player attributes, and any other ID returns 0; board entries 10 to
    /// 12, for example, would show 0.
    /// </summary>
    private uint GetCount(int id) {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        switch(id) {
            case 1:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
            case 2:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER);
            case 3:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_CONTRIBUTION);
            case 4:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_SOULFORCE);
            case 5:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_SOULCOIN);
            case 6:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_BUDDYTOKEN);
            case 7:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_JULONG);
            case 8:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_DADI);
            case 9:
                return player.GetAttribute(CProto.CONSTANT.LIFEATT_REPUTATION);
            default:
                return 0;
        }
    }
}

public class CharactorValueList : MonoBehaviour {
    public GameObject CharactorValueItem;

	private List<CharactorValueItem> _items = new List<CharactorValueItem>();

    /// <summary>
    /// Children are sized to list.Count including null entries, but a null does not advance pos.
    /// With 5 entries and one null, 5 children exist, 4 are filled, and the last one keeps its old
    /// content and is left out of _items.
    /// </summary>
    public void InitialList(List<MasterAttributeData> list) {
        _items.Clear();
        ResetListCount(list.Count);
        int pos = 0;
        foreach(MasterAttributeData data in list) {
            if(data == null) {
                continue;
            }
            CharactorValueItem item     = transform.GetChild(pos).GetComponent<CharactorValueItem>();
            item.ResetItem(data);
            _items.Add(item);
            pos++;
        }
	}
	
	/// <summary>
	/// 重设Item项数量
	/// </summary>
	private void ResetListCount(int count) {
        // Items fill two columns 100 units apart, starting at y 250. The first child, count 1,
        // goes to (-120, 250) and the second, count 2, to (120, 250); the third goes to (-120,
        // 150) and the fourth to (120, 150).
        while(transform.childCount < count) {
            GameObject obj = NGUITools.AddChild(gameObject,CharactorValueItem);
            if(transform.childCount % 2 != 0) {
                obj.transform.localPosition = new Vector3(-120f,250 - 100 * (transform.childCount/2),0);
            }
            else {
                obj.transform.localPosition = new Vector3(120f,250 - 100 * (transform.childCount/2-1),0);
            }
        }
		
		// Removes from the end. DestroyImmediate makes childCount drop at once, which this loop
		// needs in order to end.
		while(count < transform.childCount) {
			GameObject obj                  = transform.GetChild(transform.childCount-1).gameObject;
			GameObject.DestroyImmediate(obj);
		}
	}

    /// <summary>
    /// Only the given item is highlighted; every other tracked item is cleared.
    /// </summary>
    public void HLCell(CharactorValueItem item) {
        foreach(CharactorValueItem it in _items) {
            if(it != null) {
                if(it == item) {
                    it.HLCell(true);
                }
                else {
                    it.HLCell(false);
                }
            }
        }
	}

    void OnDestroy() {
        _items.Clear();
    }


}

/// <summary>
/// A plain copy of the attribute board fields that the list needs.
/// </summary>
public class MasterAttributeData {
    public int ID;
    public string Name;
    public string IconName;
    public string Function;
    public string Output;
}

public class CharactorValueUIView: MonoBehaviour {
    /// <summary>
    /// Number of attribute board IDs, starting from 1, that CreateData looks up.
    /// </summary>
    public const int WealthTypeCount = 12;

    public CharactorValueList List;

    /// <summary>
    /// Set in Awake, so if more than one view exists, the one that woke last is used.
    /// </summary>
    public static CharactorValueUIView Instance;

    private List<MasterAttributeData> _info = new List<MasterAttributeData>();

	void Awake () {
        Instance = this;
        CreateData();
	}

    void Start() {
    }

    /// <summary>
    /// The list is rebuilt on each opening; closing does nothing.
    /// </summary>
    public void OnUIToggle(UIBlock ui) {
        if(ui.Opened) {
            InitialList();
        }
        else {
        }
    }

    private void CreateData() {
        _info.Clear();
        for(int i = 1;i <= WealthTypeCount;i++) {
            MasterAttributeData data       = new MasterAttributeData();
            // Missing entries, or entries that are not AttributeboardData, are skipped, so _info
            // can hold fewer than 12 records.
            AttributeboardData  info       = Module<CharacterManager>.Instance.AttributeDataManager.GetData((short)i) as AttributeboardData;
            if(info != null) {
                data.ID                    = info.ID;
                data.Name                  = info.attributeName;
                data.IconName              = info.iconName;
                data.Function              = info.function;
                data.Output                = info.output;
                _info.Add(data);
            }
        }
    }

    private void InitialList() {
        // With no records, the list keeps the children it already had.
        if(_info.Count > 0) {
            List.InitialList(_info);
        }
    }

    public void HLCell(CharactorValueItem item) {
        List.HLCell(item);
    }

    void OnDestroy() {
        _info.Clear();
    }
}
