/*
 * Drives the army group info panel in two modes chosen from the master player's gang ID attribute:
 * when it is 0 the panel is a creation form starting from flag 1 and color 1, otherwise it shows
 * the current group's data loaded from ArmyGroupManager. Opening the panel runs Initial, which
 * disables every input box and hides every sub-panel, then JudgeState, which turns back on only
 * what the mode and the player's role allow. Flag and color choices are held in IconIndex and
 * ColorIndex and turned into sprite names and tints by GetSpriteName and GetColor. Verify sends
 * them as either a create request or a modify request.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class AGInfoView : MonoBehaviour {
	public UISprite Sign;
	public UISprite Bg;
	public UILabel Title;
	public UILabel BtnLabel;
	public UILabel NameDecLabel;
	public UILabel NoticeDecLabel;
	public UILabel SignDecLabel;
	public BoxCollider NameBox;
	public BoxCollider DeclarationBox;
	public BoxCollider NoticeBox;
	public UILabel NameLabel;
	public UILabel DeclarationLabel;
	public UILabel NoticeLabel;
	public string IconName;
	public string BgIconName;
	/// <summary>
	/// 1-based flag index; GetSpriteName only maps 1 to 9 to a sprite name.
	/// </summary>
	public int IconIndex = 1;
	/// <summary>
	/// 1-based color index passed to GetColor; any value outside 1 to 9 falls back to the index-1
	/// color.
	/// </summary>
	public int ColorIndex = 1;
	public ColorSelect[] colors = new ColorSelect[9];
	/// <summary>
	/// Flag and color of the existing group as loaded by InitialInfo; Verify compares the current
	/// indices against them to decide whether the confirmation and gold check is needed.
	/// </summary>
	private int _oldIconIndex;
	private int _oldColorIndex;
	/// <summary>
	/// Tint that SwitchColor applies to Bg; it starts equal to GetColor(1).
	/// </summary>
	public Color color = new Color(203.0f/255.0f, 66.0f/255.0f, 24.0f/255.0f);
	public GameObject SignSelect;
	public GameObject ColorSelect;
	public GameObject SignShow;
	public GameObject NameBg;
	public GameObject DecBg;
	public GameObject NoticeBg;
	public UISprite IconShow;
	public UISprite BgShow;
	public UIDisableButton DisableBtn;
	private ArmyGroupInfo _currentAGInfo;
	private Player _master;
	private int _agID;
	/// <summary>
	/// True when the gang ID is 0, which puts the panel in create mode.
	/// </summary>
	private bool _isOne;
	public static AGInfoView Instance;
	
	/// <summary>
	/// Publishes this component through the static Instance and hides all selection and
	/// input-background panels before the first open.
	/// </summary>
	void Awake(){
		Instance = this;
		SignSelect.SetActiveRecursively (false);
		ColorSelect.SetActiveRecursively (false);
		SignShow.SetActiveRecursively (false);
		NameBg.SetActiveRecursively (false);
		DecBg.SetActiveRecursively (false);
		NoticeBg.SetActiveRecursively (false);
	}

	public void OnUIToggle(UIBlock ui){
		if (ui.Opened) {
			// Initial must run first: it switches every box and panel off, and SwitchState then
			// turns on only the ones the chosen mode needs.
			Initial();
			JudgeState();
		} else {

		}
	}

	void Initial(){
		NameBox.enabled = false;
		DeclarationBox.enabled = false;
		NoticeBox.enabled = false;

		SignSelect.SetActiveRecursively (false);
		ColorSelect.SetActiveRecursively (false);
		SignShow.SetActiveRecursively (false);
		NameBg.SetActiveRecursively (false);
		DecBg.SetActiveRecursively (false);
		NoticeBg.SetActiveRecursively (false);
	}

	public void JudgeState(){
		_master = CharacterManager.Instance.MasterPlayer ();
		// A gang ID of 0 selects create mode; any other value selects edit or view mode.
		this._agID = (int)_master.GetAttribute (CProto.CONSTANT.LIFEATT_GANG_ID);
		_isOne = _agID == 0 ? true : false;	

		if (_isOne) {
			SwitchState(true);
		} else {
			SwitchState(false);
		}	
	}

	void SwitchState(bool isCreate){
		if (isCreate) {
			IconIndex = 1;
			ColorIndex = 1;
			NameDecLabel.text = Localization.GetString("armygroup_info_name");
			NameBox.enabled = true;
			DeclarationBox.enabled = true;
			NoticeBox.enabled = false;
			NameLabel.text = string.Empty;
			NoticeDecLabel.text = Localization.GetString("armygroup_info_rule");
			// The create form shows six rule strings joined by newlines where the notice would be.
			NoticeLabel.text = Localization.GetString("armygroup_rule_1") + "\n" + Localization.GetString("armygroup_rule_2") + "\n" + Localization.GetString("armygroup_rule_3") + "\n" + Localization.GetString("armygroup_rule_4") + "\n" + Localization.GetString("armygroup_rule_5") + "\n" + Localization.GetString("armygroup_rule_6");
			BtnLabel.text = Localization.GetString("armygroup_check_6");
			IconName = GetSpriteName(IconIndex);
			// The background sprite is the flag sprite name plus _bg, e.g. Sign_1 and Sign_1_bg.
			BgIconName = IconName + "_bg";
			Sign.spriteName = IconName;
			Bg.spriteName = BgIconName;
			Bg.color = GetColor(ColorIndex);
			NameBg.SetActiveRecursively (true);
			DecBg.SetActiveRecursively(true);
			NoticeBg.SetActiveRecursively(true);
			DisableBtn.EnableButton(true, null);
			OnSign();
		} else {
			InitialInfo();
			// The master's role data decides editability: any role type other than 2 gives a
			// read-only view with the button disabled, while role type 2, or no role data found,
			// lets the declaration and notice be edited with the name still locked.
			CProto.GangRole _myData = ArmyGroupManager.Instance.GetAGRoleData((int)_master.GetRoleDBID());
			if (_myData != null && _myData.m_dwRoleType != 2) {
				NameBox.enabled = false;
				DeclarationBox.enabled = false;
				NoticeBox.enabled = false;
				NameBg.SetActiveRecursively (false);
				DecBg.SetActiveRecursively(false);
				NoticeBg.SetActiveRecursively(false);
				DisableBtn.EnableButton(false, null);
				OnlyShow();
			} else {
				NameBox.enabled = false;
				DeclarationBox.enabled = true;
				NoticeBox.enabled = true;
				NameBg.SetActiveRecursively (false);
				DecBg.SetActiveRecursively(true);
				NoticeBg.SetActiveRecursively(true);
				DisableBtn.EnableButton(true, null);
				OnSign();
			}
			NoticeDecLabel.text = Localization.GetString("armygroup_info_notice");
			BtnLabel.text = Localization.GetString("ok");
		}
	}

	void InitialInfo(){
		// If no group is returned, the labels and indices keep their previous values. When one is
		// found, its flag and color also become the baseline _oldIconIndex and _oldColorIndex.
		_currentAGInfo = ArmyGroupManager.Instance.GetMasterAGInfo ();
		if (_currentAGInfo != null) {
			NameDecLabel.text = Localization.GetString("armygroup_ui_group");
			NameLabel.text = _currentAGInfo.AGName;
			DeclarationLabel.text = _currentAGInfo.Declaration;
			NoticeLabel.text = _currentAGInfo.Notice;
			IconName = GetSpriteName(_currentAGInfo.FlagID);
			// A FlagID outside 1 to 9 gives a null sprite name, so IconName is null and BgIconName
			// is just _bg.
			BgIconName = GetSpriteName(_currentAGInfo.FlagID)+"_bg";
			Sign.spriteName = IconName;
			Bg.spriteName = BgIconName;
			Bg.color = GetColor(_currentAGInfo.ColorID);
			IconIndex = _currentAGInfo.FlagID;
			ColorIndex = _currentAGInfo.ColorID;
			_oldIconIndex = IconIndex;
			_oldColorIndex = ColorIndex;
		}
	}

	#region Switch State=====================================
	void OnSign(){
		SignSelect.SetActiveRecursively (true);
		ColorSelect.SetActiveRecursively (false);
		SignDecLabel.text = Localization.GetString("armygroup_info_sign");
	}
	
	void OnlyShow(){
		SignSelect.SetActiveRecursively (false);
		ColorSelect.SetActiveRecursively (false);
		SignShow.SetActiveRecursively (true);
		// Preview sprites are filled only when group data was loaded; otherwise SignShow appears
		// with whatever it already held.
		if (_currentAGInfo != null) {
			IconShow.spriteName = IconName;
			BgShow.spriteName = BgIconName;
			BgShow.color = Bg.color;
			SignDecLabel.text = Localization.GetString("armygroup_ag_sign");
		}
	}
	
	void OnColor(){
		// Clears the state of every color button before the color picker is shown.
		if (colors.Length > 0) {
			foreach(ColorSelect sl in colors){
				sl.Reset();
			}
		}

		SignSelect.SetActiveRecursively (false);
		ColorSelect.SetActiveRecursively (true);
		SignDecLabel.text = Localization.GetString("armygroup_info_color");
	}
	
	void SwitchSign(){
		// Applies whatever IconName and BgIconName currently hold to the preview, then moves on to
		// the color step.
		Sign.spriteName = IconName;
		Bg.spriteName = BgIconName;
		OnColor ();
	}
	
	void SwitchColor(){
		Bg.color = color;
		OnColor ();
	}
	
	void Verify(){
		// Reads the gang ID again instead of using the _agID field, so the choice follows the
		// attribute at submit time: positive means modify, anything else means create.
		int _agID = (int)_master.GetAttribute (CProto.CONSTANT.LIFEATT_GANG_ID);
		if (_agID > 0) {
			// A changed flag or color goes through a yes/no box and EnModify, which sends the
			// request with last argument 1; unchanged values send it at once with 0.
			if (_oldIconIndex != IconIndex || _oldColorIndex != ColorIndex) {
				UIMsgCenter.MsgBox(Localization.GetString("armygroup_modify"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnModify), false);
			} else {
				ArmyGroupManager.Instance.ModifyInfo ((uint)_currentAGInfo.ID, IconIndex, ColorIndex, NameLabel.text, DeclarationLabel.text, NoticeLabel.text, 0);
			}
		} else {
			if(CreateCondition()){
				// The name is trimmed only for creation; modify requests pass the label texts
				// unchanged.
				ArmyGroupManager.Instance.SendCreateRequest(IconIndex, ColorIndex, NameLabel.text.Trim(), DeclarationLabel.text);
			}else{
				UIMsgCenter.Warning(Localization.GetString("armygroup_create_tips"));
			}
		}
	}
	
	void EnModify(UIMsgBox.Result result){
		// ResultID 0 proceeds. Sending with flag 1 needs at least 100 in the gold attribute; with
		// less, the player is offered the recharge panel instead.
		if ((int)result.ResultID == 0) {
			uint _gold = _master.GetAttribute (CProto.CONSTANT.LIFEATT_GOLD);
			if (_gold < 100) {
				UIMsgCenter.MsgBox(Localization.GetString("notify_nomoney"), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnRecharge), false);
			} else {
				ArmyGroupManager.Instance.ModifyInfo ((uint)_currentAGInfo.ID, IconIndex, ColorIndex, NameLabel.text, DeclarationLabel.text, NoticeLabel.text, 1);
			}
		}
	}
	
	void EnRecharge(UIMsgBox.Result result){
		if ((int)result.ResultID == 0) {
			MainUI.Instance.ToggleUIBlock ("Recharge");
		}
	}

	/// <summary>
	/// Creation needs all three conditions: copper of at least 1000000, level of at least 30 and a
	/// non-empty name. For example, level 29 with enough copper fails, and Verify then shows the
	/// create tips warning.
	/// </summary>
	bool CreateCondition(){
		bool isFit = false;
		uint _coin = _master.GetAttribute (CProto.CONSTANT.LIFEATT_COPPER);
		uint _lv = _master.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		if (_coin >= 1000000 && _lv >= 30 && !string.IsNullOrEmpty(NameLabel.text)) {
			isFit = true;
		}
		return isFit;
	}
	#endregion=====================
	/// <summary>
	/// Maps 1 to 9 to Sign_1 through Sign_9; 0, 10 or negative values give null.
	/// </summary>
	string GetSpriteName(int index){
		if (index > 0 && index < 10) {
			string name = "Sign_"+index;
			return name;
		} else {
			return null;
		}
	}

	
	Color GetColor(int index){
		// Starts as the index-1 color, so any index outside 1 to 9 falls back to it; channels are
		// 0 to 255 values scaled to 0 to 1, and alpha stays 1.
		Color c = new Color (203.0f / 255.0f, 66.0f / 255.0f, 24.0f / 255.0f);
		switch (index) {
		case 1:
			c = new Color (203.0f / 255.0f, 66.0f / 255.0f, 24.0f / 255.0f);
			break;
		case 2:
			c = new Color (218.0f / 255.0f, 211.0f / 255.0f, 19.0f / 255.0f);
			break;
		case 3:
			c = new Color (133.0f / 255.0f, 204.0f / 255.0f, 38.0f / 255.0f);
			break;
		case 4:
			c = new Color (30.0f / 255.0f, 213.0f / 255.0f, 211.0f / 255.0f);
			break;
		case 5:
			c = new Color (49.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
			break;
		case 6:
			c = new Color (161.0f / 255.0f, 64.0f / 255.0f, 242.0f / 255.0f);
			break;
		case 7:
			c = new Color (234.0f / 255.0f, 36.0f / 255.0f, 217.0f / 255.0f);
			break;
		case 8:
			c = new Color (198.0f / 255.0f, 188.0f / 255.0f, 197.0f / 255.0f);
			break;
		case 9:
			c = new Color (76.0f / 255.0f, 165.0f / 255.0f, 143.0f / 255.0f);
			break;
		}
		return c;
	}
}
