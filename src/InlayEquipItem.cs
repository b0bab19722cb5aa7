/*
 * Shows one equipment entry in the inlay equipment list: its icon, quality-coloured name, level
 * and one sprite per gem slot. A static reference tracks the single selected entry. Selecting an
 * entry deselects the previous one and loads its equipment into the inlay panel.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.Core;
using Assets.GameLogic.GameModules.InlayModule;

public class InlayEquipItem : MonoBehaviour
{
	public UISprite Icon;
	public UILabel EquipName;
	public UILabel Level;
	public Transform Diamonds;
	public string NormalBG;
	public string SelectedBG;
	public UISprite BGSprite;
	public UISprite CheckerSprite;
	/// <summary>
	/// The one entry currently selected across all instances, or null; Select keeps at most one
	/// entry highlighted through it.
	/// </summary>
	public static InlayEquipItem Selected;
	
	public EquipObj Equip { get; set; }

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void RefreshItem()
	{
		// Re-reads the equipment at the same position from the selected role's container, which is
		// the hero container when SelectedRole() is true and the player container otherwise. If
		// nothing is there, the current display stays as it is.
		EquipObj equip = Module<PackObjManager>.Instance.GetContainer(InlayUI.Instance.RoleList.SelectedRole() ? PackObjManager.PackType.HERO : PackObjManager.PackType.PLAYER, InlayUI.Instance.RoleList.GetSelectedRoleID(), false).GetObject(Equip.Pos) as EquipObj;
		if (equip == null)
		{
			return;
		}
		ShowEquip(equip);
	}

	public void ShowEquip(EquipObj equip)
	{
		Equip = equip;
		Icon.spriteName = PackObjManager.GetItemIcon(equip.Data.iconID);
		EquipName.color = GameDefines.QualityTextColor(equip.Data.quality);
		EquipName.text = equip.Data.name;
		Level.text = "Lv. " + equip.Level;

		// Each child of Diamonds stands for slot i. A filled slot shows its gem icon and an empty
		// slot hides its sprite. A child past the equipment's slot array keeps keyID -1 and shows
		// "lock", as does a filled slot whose key lookup returns -1.
		MosaicItemObj[] items = equip.m_stMosaicItems;
		for (int i = 0; i < Diamonds.childCount; i++)
		{
			UISprite iconSprite = Diamonds.GetChild(i).GetComponent<UISprite>();
			int keyID = -1;
			if (items.Length > i)
			{
				if (items[i].m_dwObjID > 0)
				{
                    InlayManager mgr = Module<InlayManager>.Instance;
                    keyID = mgr.GetDataKeyByItemID((int)items[i].m_dwObjID);
				}
				else
				{
					if (iconSprite != null)
					{
						iconSprite.enabled = false;
						continue;
					}
				}
			}

			if (iconSprite != null)
			{
				iconSprite.spriteName = keyID == -1 ? "lock" : Module<InlayManager>.Instance.GetIconByKey(keyID, false);
				iconSprite.enabled = true;
			}
		}
	}

	void OnClick()
	{
		Select(true);
	}

	public void Select(bool selected)
	{
		if (selected)
		{
			if (Selected != null && Selected != this)
			{
				Selected.Select(false);
			}
			Selected = this;
			BGSprite.spriteName = SelectedBG;
			CheckerSprite.enabled = true;
			// Selecting an entry is what drives the inlay panel, so the panel always shows the
			// selected equipment.
			InlayUI.Instance.InlayPanel.Reset(Equip);
		}
		else
		{
			if (Selected == this)
			{
				Selected = null;
			}
			BGSprite.spriteName = NormalBG;
			CheckerSprite.enabled = false;
		}
	}
}
