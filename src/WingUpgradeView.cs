/*
 * Drives the wing upgrade panel, which compares the player's current wing with the next one. Two
 * cameras render copies of the player into render textures shown by UITextures, and RefreshView
 * fills names, stats, item cost and the lucky bar from MiracleMgr. While the block is open it
 * listens to MiracleMgr change events and to server message 19052. An upgrade uses bag items when
 * enough are held, and otherwise uses crystals, optionally after a confirmation box. Continuous
 * upgrading is tracked through the button label and repeats after each non-success reply until
 * success, a lack of crystals, or the player stops it.
 */
using UnityEngine;
using CProto;
using Assets.GameLogic.GameModules.MiracleModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.GameSettingModule;

public class WingUpgradeView : MonoBehaviour {
public UILabel curWingDesc; // Content(Upg_DescGroup1/Desc1)
public UILabel curWingName; // Content(Upg_NameGroup1/Lbl_Name1)
public UILabel nextWingDesc; // Content(Upg_DescGroup2/Desc2)
public UILabel nextWingName; // Content(Upg_NameGroup2/Lbl_Name2)
public UILabel itemDesc; // Content(Extra_Group/Extra_Desc)
public UILabel buttonDesc; // Content(Extra_Group/Extra_Desc) AnuButton(Button/DescBut)
public UILabel luckyDesc; // Content(LuckyGroup/Lbl_Lucky)
public UISlider luckyBar; // Content(LuckyGroup/Slider) Lbl_Rate
public Transform curChar; // Content(Char_Group1/GroundChar1)
public Transform nextChar; // Content(Char_Group2/GroundChar2)
public GameObject succBox; // Content(Ctn_Sucess)
public UILabel rationText;
private static WingUpgradeView _instance; 
/// <summary>
/// Created once in Start, so the same delegate instance is registered on open and unregistered on
/// close or destroy.
/// </summary>
private MiracleMgr.MiracleChange _changeHandler;
/// <summary>
/// When true, a lack of items asks before spending crystals; loaded from and saved to
/// GameSettingModule.
/// </summary>
private bool _comsumeHint; // 是否提示消耗水晶
private Camera _curCam; // 当前角色相机
private Camera _nextCam; // 下级角色相机
private Transform _curGround; // 当前角色平台
private Transform _nextGround; // 下级角色平台
private UITexture _curTex; // 当前角色纹理接收
private UITexture _nextTex; // 下级角色纹理接收
/// <summary>
/// Real time of the last lucky countdown refresh, so Update rewrites the text at most once a
/// second.
/// </summary>
private float _lastRefresh;
void Awake()
{
	_curCam = curChar.GetComponentInChildren<Camera>();
	_curGround = curChar.Find("Ground");
	_curTex = curChar.GetComponentInChildren<UITexture>();
	// The 450 by 600 textures match the 0.75 camera aspect; both are destroyed in OnDestroy.
	RenderTexture curTex = new RenderTexture(450, 600, 24);
	curTex.name = "CharTex1";
	curTex.Create();
	_curCam.targetTexture = curTex;
	_curCam.aspect = 0.75f;
	_curTex.mainTexture = curTex;
	
	_nextCam = nextChar.GetComponentInChildren<Camera>();
	_nextGround = nextChar.Find("Ground");
	_nextTex = nextChar.GetComponentInChildren<UITexture>();
	RenderTexture nextTex = new RenderTexture(450, 600, 24);
	nextTex.name = "CharTex2";
	nextTex.Create();
	_nextCam.targetTexture = nextTex;
	_nextCam.aspect = 0.75f;
	_nextTex.mainTexture = nextTex;
}
void Start () 
{
	_changeHandler = MiracleChangeHandler;
}
void OnDestroy()
{
	// Unregisters here too, because the object can be destroyed while the block is still open.
	if (_changeHandler != null && Module<MiracleMgr>.Instance != null)
		Module<MiracleMgr>.Instance.UnregisterEvent(_changeHandler);
	if (GameOnlineManager.MainConnection != null)
		GameOnlineManager.MainConnection.UnregisterMsg(19052, OnMiracleUpgrade);
	if (_curCam.targetTexture != null)
		Destroy(_curCam.targetTexture);
	if (_nextCam.targetTexture != null)
		Destroy(_nextCam.targetTexture);
}
public void Update()
{	
	float curTime = Time.realtimeSinceStartup;
	if (curTime - _lastRefresh >= 1)
	{
		int timeToReset = Module<MiracleMgr>.Instance.TimeToResetLucky;
		// A zero reset time leaves in place the description text that RefreshView wrote.
		if (timeToReset != 0)
		{
			string day = WelnoRio.DayTime2String2(timeToReset);
			luckyDesc.text = string.Format(Localization.GetString("miracle_wing_lucky_reset"), day);
		}
		_lastRefresh = curTime;
	}
}
private void OnUIToggle(UIBlock ui)
{
	if (ui.Opened)
	{
		_instance = this;

		// Emptied so that RefreshView clones the player again with its current appearance.
		WelnoRio.ClearChildren(_curGround);
		WelnoRio.ClearChildren(_nextGround);
		RefreshView();
		succBox.SetActive(false);
		
		// Every opening starts with continuous upgrading off.
		ConUpgrade = false;
		_comsumeHint = Module<GameSettingModule>.Instance.WingUpgradeConsumeHint;
		Module<MiracleMgr>.Instance.RegisterEvent(_changeHandler);
		GameOnlineManager.MainConnection.RegisterMsg(19052, OnMiracleUpgrade);
	}
	else
	{
		GameOnlineManager.MainConnection.UnregisterMsg(19052, OnMiracleUpgrade);
		Module<MiracleMgr>.Instance.UnregisterEvent(_changeHandler);
		
		WelnoRio.ClearChildren(_curGround);
		WelnoRio.ClearChildren(_nextGround);
		_instance = null;
	}
}
/// <summary>
/// Continuous upgrade state is kept only in the button label: it is true exactly when the label
/// shows the stop-upgrade text.
/// </summary>
private bool ConUpgrade
{
	get
	{
		return buttonDesc.text == Localization.GetString("miracle_wing_btn_stopupgrade");
	}
	set
	{
		if (value)
		{
			buttonDesc.text = Localization.GetString("miracle_wing_btn_stopupgrade");
		}
		else
		{
			buttonDesc.text = Localization.GetString("miracle_wing_btn_conupgrade");
		}
	}
}
private void RefreshView()
{
	MiracleWingData curMiracle = Module<MiracleMgr>.Instance.WingData;
	if (curMiracle == null)
		return;
	// The next wing is the record whose ID is one above the current one; if none exists, nothing
	// is refreshed.
	MiracleWingData nextMiracle = Module<CharacterManager>.Instance.GetMiracleWingData((short)(curMiracle.ID + 1));
	if (curMiracle == null || nextMiracle == null)
		return;
	// 角色
	Player player = Module<CharacterManager>.Instance.MasterPlayer();
	if (player != null)
	{
		GameObject master = player.gameObject.transform.FindChild("Appearance").gameObject;
		// Copies of the master player's Appearance object are made only into empty grounds, so
		// they are rebuilt only after OnUIToggle clears them.
		if (_curGround.childCount == 0)
		{
			GameObject curChar = NGUITools.AddChild(_curGround.gameObject, master);
			curChar.SetActive(true);
			WelnoRio.SetLayer(curChar, _curGround.gameObject.layer);
			WelnoRio.EnableParticle(curChar, false);
			WelnoRio.UnlitMaterial(curChar);
			curChar.animation.wrapMode = WrapMode.Loop;
			curChar.animation.Play("stand");
			
			Transform shadow = curChar.transform.Find("Shadow");
			if (shadow != null)
				Destroy(shadow.gameObject);
		}
		if (_nextGround.childCount == 0)
		{
			GameObject nextChar = NGUITools.AddChild(_nextGround.gameObject, master);
			nextChar.SetActive(true);
			WelnoRio.SetLayer(nextChar, _nextGround.gameObject.layer);
			WelnoRio.UnlitMaterial(nextChar);
			nextChar.animation.wrapMode = WrapMode.Loop;
			nextChar.animation.Play("stand");
			
			Transform shadow = nextChar.transform.Find("Shadow");
			if (shadow != null)
				Destroy(shadow.gameObject);
			
			// Only the next-wing copy has its wing holder emptied and given the next wing's model.
			Transform holder = WelnoRio.GetChildRecursively(nextChar, "v_chibang");
			if (holder != null)
			{
				WelnoRio.ClearChildren(holder);
				Module<CharacterManager>.Instance.CreateMiracleWing(holder, nextMiracle.ID);
			}
			WelnoRio.EnableParticle(nextChar, false);
		}
	}
	// 属性
	int curStar = Module<MiracleMgr>.Instance.CurrentWingStar;
	// Current stats grow per star, so base 100 with add 5 at star 3 shows 115; the next wing shows
	// only its base values.
	curWingDesc.text = string.Format(Localization.GetString("miracle_prop_string2"),
		curMiracle.physicalAtkBase+curMiracle.physicalAtkAdd*curStar,
		curMiracle.physicalDefBase+curMiracle.physicalDefAdd*curStar,
		curMiracle.magicAtkBase+curMiracle.magicAtkAdd*curStar,
		curMiracle.magicDefBase+curMiracle.magicDefAdd*curStar,
		curMiracle.SkillAtkBase+curMiracle.SkillAtkAdd*curStar,
		curMiracle.SkillDefBase+curMiracle.SkillDefAdd*curStar);
	curWingName.text = curMiracle.miracleName;
	nextWingDesc.text = string.Format(Localization.GetString("miracle_prop_string2"),
		nextMiracle.physicalAtkBase,
		nextMiracle.physicalDefBase,
		nextMiracle.magicAtkBase,
		nextMiracle.magicDefBase,
		nextMiracle.SkillAtkBase,
		nextMiracle.SkillDefBase);
	nextWingName.text = nextMiracle.miracleName;
	// 消耗
	ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)curMiracle.upgradeItemId);
	itemDesc.text = string.Format("{0}\nx{1}", itemData.name, curMiracle.upgradeItemNum);
	// 幸运值
	luckyBar.sliderValue = (float)Module<MiracleMgr>.Instance.CurrentWingMerit / (float)curMiracle.maxLucky;
	// The slider holds merit over maximum luck, so 30 of 200 gives 0.15, which this label shows as
	// 15.00%.
	rationText.text = string.Format("{0:f2}%", luckyBar.sliderValue * 100.0f);
	int timeToReset = Module<MiracleMgr>.Instance.TimeToResetLucky;
	if (timeToReset == 0)
	{
		// Integer division by 3600, so a reset time of 5400 shows 1.
		luckyDesc.text = string.Format(Localization.GetString("miracle_wing_lucky_desc"), itemData.name, curMiracle.upgradeResetTime / 3600);
	}
}
private void MiracleChangeHandler(MiracleChangeReason reason)
{
	switch (reason)
	{
	case MiracleChangeReason.WingData: // 属性变化
		RefreshView();
		break;
	// Pre-upgrade changes are ignored; the other two reasons redraw the view.
	case MiracleChangeReason.WingPreUpgrade: // 升级属性
		break;
	case MiracleChangeReason.WingUpgrade:	// 升级成功
		RefreshView();
		break;
	}
}
private void OnUpgrade()
{
	// Reads the current wing's record; its item and crystal costs apply to this upgrade.
	MiracleWingData nextMiracle = Module<MiracleMgr>.Instance.WingData;
	if (nextMiracle == null) 
		return;
	// 材料检查
	int itemCountInBag = Module<ItemBag>.Instance.GetItemCountByID(nextMiracle.upgradeItemId);
	// Enough items upgrade with mode 2 and switch the crystal prompt back on; otherwise crystals
	// are used, with mode 1.
	if (itemCountInBag >= nextMiracle.upgradeItemNum)
	{
		Module<MiracleMgr>.Instance.UpgradeWing(2);
		// 本次使用材料升级
		_comsumeHint = true;
	}
	else
	{
		ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)nextMiracle.upgradeItemId);
		// With the prompt on, spending crystals waits for OnUpdateByCrystal; otherwise crystals
		// are spent at once if enough are held.
		if (_comsumeHint)
		{
			// 提示是否花费水晶升级
			UIMsgCenter.MsgBox(
				string.Format(Localization.instance.Get("miracle_strengthen_lackitem"), itemData.name, nextMiracle.upgradeGoldNum),
				UIMsgBox.ButtonType.YESNO_CHECK, OnUpdateByCrystal,  null);
		}
		else
		{
			// 水晶升级
			Player player = Module<CharacterManager>.Instance.MasterPlayer();
			int crystal = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);
			if (crystal >= nextMiracle.upgradeGoldNum)
			{
				Module<MiracleMgr>.Instance.UpgradeWing(1);
			}
			else
			{
				UIMsgCenter.ShowLackCrystal();
				ConUpgrade = false;
			}
		}
	}
}
private void OnConUpgrade()
{
	// Pressing while running stops continuous upgrading; pressing while stopped starts it and
	// sends the first request right away.
	bool conUpgrade = ConUpgrade;
	if (conUpgrade)
	{
		ConUpgrade = false;
	}
	else
	{
		ConUpgrade = true;
		OnUpgrade();
	}
}
private void OnUpdateByCrystal(UIMsgBox.Result result)
{
	if (result.ResultID == UIMsgBox.ResultID.YES)
	{
		// 检查水晶是否够
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		int crystal = (int)player.GetAttribute(CONSTANT.LIFEATT_GOLD);
		MiracleWingData nextMiracle = Module<MiracleMgr>.Instance.WingData;
		if (nextMiracle != null)
		{
			if (crystal >= nextMiracle.upgradeGoldNum)
			{
				Module<MiracleMgr>.Instance.UpgradeWing(1);
			}
			else
			{
				UIMsgCenter.ShowLackCrystal();
				ConUpgrade = false;
			}
			// Ticking the box in the message box turns the prompt off for later shortages; the
			// value is saved below.
			_comsumeHint = !result.Checked;
		}
	}
	else
	{
		// Declining turns the prompt back on and stops continuous upgrading.
		_comsumeHint = true;
		ConUpgrade = false;
	}
	Module<GameSettingModule>.Instance.WingUpgradeConsumeHint = _comsumeHint;
}
private void OnMiracleUpgrade(ref byte[] data, int msgLen)
{
	CMD_MIRACLE_WING_UPGRADESC info = new CMD_MIRACLE_WING_UPGRADESC();
	info.Decode(ref data, 0, msgLen);
	// Result 7 is handled as success and ends continuous upgrading. Any other result repeats
	// OnUpgrade after 0.2 seconds while continuous upgrading is on; Invoke looks the method up by
	// name, so it must keep that name.
	if (info.m_bResult == 7)
	{
		// 升级神翼成功
		succBox.SetActive(true);
		ConUpgrade = false;
	}
	else if (ConUpgrade)
	{
		// 隔一段时间再次升级
		Invoke("OnUpgrade", 0.2f);
	}
}
}
