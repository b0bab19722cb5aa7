/*
 * Drives the wing panel: a preview of the master player wearing the current wing, its stats at the
 * current and next star, and the strengthen and upgrade controls. Start creates the change
 * handler. Opening the UI block clears the preview ground, redraws, loads the consume-hint setting
 * and registers that handler with MiracleMgr; closing unregisters it and clears the ground again.
 * Change and WingStrengthen events redraw the view. The strengthen handlers check copper, items or
 * gold locally before calling StrengthenWing, and the gold fallback can ask for confirmation,
 * saving the prompt choice to GameSettingModule.
 */
using System;
using Assets.GameLogic.GameModules.MiracleModule;
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using CProto;


public class MiracleView : MonoBehaviour
{
	public Transform ground;
	public Transform[] stars;
	public GameObject curProp;
	public GameObject nextProp;
	public GameObject normalStrengthen;
	public GameObject AdvStrengthen;
	public GameObject upgradeButton;
	public GameObject levelLabel;
	public UILabel propCur;
	public UILabel propAfter;
	public UILabel coinNum;
	public UILabel itemDesc;
	public UILabel wingName;
	public UILabel gradeDesc;
	static MiracleView _instance = null;
	private MiracleMgr.MiracleChange _changeHandler = null;
	private bool _comsumeHint = false;

	void Start()
	{
		_changeHandler = new MiracleMgr.MiracleChange(MiracleChangeHandler);

	}

	void OnDestroy()
	{
		// Unregisters here as well, so the manager drops the handler even if the panel is
		// destroyed while open; the null check skips this when the manager no longer exists.
		if (_changeHandler != null && MiracleMgr.Instance != null)
		{
			MiracleMgr.Instance.UnregisterEvent(_changeHandler);
		}
	}

	void OnUIToggle(UIBlock ui)
	{
		if (ui.Opened)
		{
			_instance = this;

			// Clearing ground makes RefreshView build a fresh clone of the player's current
			// appearance for this opening.
			WelnoRio.ClearChildren(ground);
			RefreshView();

			_comsumeHint = GameSettingModule.Instance.WingStrengthenConsumeHint;

			MiracleMgr.Instance.RegisterEvent(_changeHandler);
		}
		else
		{
			MiracleMgr.Instance.UnregisterEvent(_changeHandler);

			WelnoRio.ClearChildren(ground);

			_instance = null;
		}
	}

	void RefreshView()//重画翅膀UI
	{
		MiracleWingData data = MiracleMgr.Instance.WingData;

		Player player = CharacterManager.Instance.MasterPlayer();

		if (player != null)
		{
			GameObject obj = null;
			// The preview clone is built only when ground is empty, which after the clear on open
			// means once per opening; later redraws reuse child 0 and only swap the wing.
			if (ground.childCount == 0)
			{
				GameObject appearObj = player.gameObject.transform.FindChild("Appearance").gameObject;
				obj = NGUITools.AddChild(ground.gameObject, appearObj);

				obj.SetActive(true);

				WelnoRio.SetLayer(obj, ground.gameObject.layer);
				WelnoRio.UnlitMaterial(obj);

				obj.animation.wrapMode = WrapMode.Loop;
				obj.animation.Play("stand");

				//预览界面的站立角色不显示脚底的黑影
				Transform shadow = obj.transform.Find("Shadow");
				if (shadow != null)
				{
					GameObject.Destroy(shadow.gameObject);
				}
			}
			else
			{
				obj = ground.GetChild(0).gameObject;
			}

			if (obj != null)
			{
				// Anything under the clone's v_chibang node is cleared and replaced with a wing
				// built from data.ID, leaving the node bare when there is no wing data.
				Transform modelTran = WelnoRio.GetChildRecursively(obj, "v_chibang");
				if (modelTran != null)
				{
					WelnoRio.ClearChildren(modelTran);
					if (data != null)
					{
						CharacterManager.Instance.CreateMiracleWing(modelTran, data.ID);
					}
				}
			}
		}

		// All optional widgets start hidden, so each branch below turns on only what applies;
		// without wing data only the stars are shown.
		curProp.SetActive(false);
		nextProp.SetActive(false);
		normalStrengthen.SetActive(false);
		AdvStrengthen.SetActive(false);
		upgradeButton.SetActive(false);
		levelLabel.SetActive(false);

		int num = MiracleMgr.Instance.CurrentWingStar;

		if (data != null)
		{
			curProp.SetActive(true);

			// Each stat is base + add × star count; for example, base 100 and add 10 at 3 stars
			// shows 130, and the next-star preview shows 140.
			propCur.text = string.Format(Localization.GetString("miracle_prop_string"), data.physicalAtkBase + (data.physicalAtkAdd * (num)),
				data.physicalDefBase + (data.physicalDefAdd * (num)),
				data.magicAtkBase + (data.magicAtkAdd * (num)),
				data.magicDefBase + (data.magicDefAdd * (num)),
				data.SkillAtkBase + (data.SkillAtkAdd * (num)),
				data.SkillDefBase + (data.SkillDefAdd * (num)));

			// Holding as many stars as there are star slots means fully strengthened. The
			// strengthen buttons then hide, and the wing with the next ID decides between the
			// upgrade button and a level label, or a top-level message when no such wing exists.
			if (num != stars.Length)
			{
				nextProp.SetActive(true);

				int numAfter = num + 1;
				propAfter.text = string.Format(Localization.GetString("miracle_prop_string"), data.physicalAtkBase + (data.physicalAtkAdd * (numAfter)),
					data.physicalDefBase + (data.physicalDefAdd * (numAfter)),
					data.magicAtkBase + (data.magicAtkAdd * (numAfter)),
					data.magicDefBase + (data.magicDefAdd * (numAfter)),
					data.SkillAtkBase + (data.SkillAtkAdd * (numAfter)),
					data.SkillDefBase + (data.SkillDefAdd * (numAfter)));

				normalStrengthen.SetActive(true);
				AdvStrengthen.SetActive(true);
				upgradeButton.SetActive(false);
			}
			else
			{
				nextProp.SetActive(false);

				normalStrengthen.SetActive(false);
				AdvStrengthen.SetActive(false);

				MiracleWingData _data = CharacterManager.Instance.GetMiracleWingData((short)(data.ID + 1));
				if (_data != null)
				{
					// The upgrade button appears only when the player level reaches the next
					// wing's upgradeLevel; otherwise the required level is shown.
					if (player.GetAttribute(CONSTANT.LIFEATT_LEVEL) >= _data.upgradeLevel)
					{
						upgradeButton.SetActive(true);
					}
					else
					{
						levelLabel.SetActive(true);
						UILabel label = levelLabel.GetComponent<UILabel>();
						if (label != null)
						{
							label.text = string.Format(Localization.GetString("miracle_upgrade_level_limited"), _data.upgradeLevel.ToString());
						}
					}
				}
				else
				{
					levelLabel.SetActive(true);
					UILabel label = levelLabel.GetComponent<UILabel>();
					if (label != null)
					{
						label.text = Localization.GetString("miracle_upgrade_wing_toplevel");
					}
				}
			}

			coinNum.text = WelnoRio.ShortenNumberString((uint)data.strengthenCopperNum);

			ItemData itemData = PackObjManager.Instance.GetItemData((short)data.strengthenItemId);

			// Shows the strengthen item's name with the required count on the next line.
			itemDesc.text = string.Format("{0}\nx{1}", itemData.name, data.strengthenItemNum);

			wingName.text = data.miracleName;
			gradeDesc.text = string.Format(Localization.GetString("miracle_wing_grade"), data.ID, CharacterManager.Instance.GetMiracleWingCount());
		}

		ResetStar(num);
	}

	void MiracleChangeHandler(MiracleChangeReason reason)
	{
		switch (reason)
		{
			case MiracleChangeReason.Change:
				RefreshView();
				break;
			// A pre-strengthen result leaves the view unchanged.
			case MiracleChangeReason.WingPreStrengthen:
				//预强化成功
				break;
			case MiracleChangeReason.WingStrengthen:
				RefreshView();
				break;
			default:
				break;
		}
	}

	void ResetStar(int num)//星星
	{
		for (int i = 0; i < stars.Length; i++)
		{
			Transform trans = stars[i];
			if (trans != null)
			{
				// Lights the first num stars; with five slots and num 2, indices 0 and 1 are shown
				// and 2 to 4 are hidden.
				trans.gameObject.SetActive(i < num);
			}
		}
	}

	private void OnNormalStrengthen()//铜币强化
	{
		MiracleWingData data = MiracleMgr.Instance.WingData;

		if (data == null)
			return;

		Player player = CharacterManager.Instance.MasterPlayer();
		int coinNum = (int)player.GetAttribute(CONSTANT.LIFEATT_COPPER);
		// Copper is checked locally before the request; short funds show the lack-gold message
		// instead of calling the manager.
		if (coinNum >= data.strengthenCopperNum)
		{
			MiracleMgr.Instance.StrengthenWing((int)MiracleMgr.StrengMethod.Copper);
		}
		else
		{
			UIMsgCenter.ShowLackGold();
		}
	}

	private void OnAdvStrengthen()//晶石强化
	{
		MiracleWingData data = MiracleMgr.Instance.WingData;

		if (data == null)
			return;

		// Uses the crystal method when enough items are held; otherwise it falls back to paying
		// strengthenGoldNum gold, asking first only while _comsumeHint is set.
		int itemNum = ItemBag.Instance.GetItemCountByID(data.strengthenItemId);
		if (itemNum >= data.strengthenItemNum)
		{
			MiracleMgr.Instance.StrengthenWing((int)MiracleMgr.StrengMethod.Crystal);
		}
		else
		{
			ItemData itemData = PackObjManager.Instance.GetItemData((short)data.strengthenItemId);
			if (_comsumeHint)
			{
				// The YESNO_CHECK box routes the answer to OnStrengthenByCrystal, which performs
				// the gold check.
				UIMsgCenter.MsgBox(
				string.Format(Localization.instance.Get("miracle_strengthen_lackitem"), itemData.name, data.strengthenGoldNum),
				UIMsgBox.ButtonType.YESNO_CHECK,
				OnStrengthenByCrystal, null);
			}
			else
			{
				Player player = CharacterManager.Instance.MasterPlayer();
				int goldNum = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);

				if (goldNum >= data.strengthenGoldNum)
				{
					MiracleMgr.Instance.StrengthenWing((int)MiracleMgr.StrengMethod.Gold);
				}
				else
				{
					UIMsgCenter.ShowLackCrystal();
				}
			}
		}
	}

	private void OnStrengthenByCrystal(UIMsgBox.Result result)
	{
		if (UIMsgBox.ResultID.YES == result.ResultID)
		{
			Player player = CharacterManager.Instance.MasterPlayer();
			int goldNum = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);

			MiracleWingData data = MiracleMgr.Instance.WingData;
			if (data != null)
			{
				if (goldNum >= data.strengthenGoldNum)
				{
					MiracleMgr.Instance.StrengthenWing((int)MiracleMgr.StrengMethod.Gold);
				}
				else
				{
					UIMsgCenter.ShowLackCrystal();
				}

				// Ticking the box on a YES turns the prompt off for later attempts, and a NO turns
				// it back on. Either way the value is stored in GameSettingModule, where
				// OnUIToggle reads it on the next opening.
				_comsumeHint = !result.Checked;
			}
		}
		else
		{
			_comsumeHint = true;
		}

		GameSettingModule.Instance.WingStrengthenConsumeHint = _comsumeHint;
	}


	/// <summary>
	/// 翅膀升级
	/// </summary>
	private void OnUpgrade()
	{
		// Opens the separate upgrade block by name.
		MainUI.Instance.ToggleUIBlock("WingUpgradeUI");
	}
}
