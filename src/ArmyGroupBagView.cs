/*
 * Runs the guild bag panel, where part of the guild's dadi count is given to one member. Opening
 * selects tab 4, stores the master player, subscribes RefreshNameList to the guild info event and
 * loads the counts and member list. RefreshAGWelfare must run before the amount controls, since it
 * fills the total that ResetBox, LimitNum and Verify compare against. The entered amount lives in
 * the DistributeLabel text, and each button and Update parse it back.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.Core.Helper;

public class ArmyGroupBagView : MonoBehaviour {
	
	public UILabel AGDistributeLabel;
	public UILabel DistributeLabel;
	public UILabel AGJuLongLabel;
	
	/// <summary>
	/// Amount being entered for distribution; the buttons keep it between 0 and _dadiConstantCount.
	/// </summary>
	private int _dadiTempCount = 0;
	private int _dadiCount;
	private int _julongCount;
	/// <summary>
	/// Guild total read in RefreshAGWelfare; it is the upper limit for the amount and the base of
	/// the remaining-count label.
	/// </summary>
	private int _dadiConstantCount;
	
	public CheckController Controller;
	
	public UILabel NameLabel;
	public GameObject State1;
	public GameObject State2;

	private ArmyGroupInfo 		_currentAGInfo;

	private  CProto.GangRole 		_currentRole;
	public CProto.GangRole 		CurrentRole{
		get {return _currentRole;}
		set {_currentRole = value;}
	}
	
	private int _agID;
	public AGNameList List;
	private Player _master;
	
	public Player Master {
		get {return _master;}
	}
	
	
	public static ArmyGroupBagView Instance;
	
	void Awake(){
		Instance = this;
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnUIToggle(UIBlock ui){
		if (ui.Opened) {
			Controller.SwitchCheck(4);
			_master = Module<CharacterManager>.Instance.MasterPlayer();
			Assets.Core.Module<ArmyGroupManager>.Instance.RefreshAGInfoEvent += RefreshNameList;
			RefreshNameList();
		}
		else{
			Assets.Core.Module<ArmyGroupManager>.Instance.RefreshAGInfoEvent -= RefreshNameList;
		}
	}
	
	public void RefreshAGWelfare(){
		// With no guild, or no info for it, the counts keep their earlier values and the labels
		// are still redrawn.
		_agID = (int)_master.GetAttribute(CProto.CONSTANT.LIFEATT_GANG_ID);
		if (_agID > 0) {
			_currentAGInfo = Module<ArmyGroupManager>.Instance.GetAGInfo(_agID);
			if (_currentAGInfo != null) {
				_dadiCount = _currentAGInfo.DadiCount;
				_dadiConstantCount = _currentAGInfo.DadiCount;
				_julongCount = _currentAGInfo.JuLongCount;
			}
		}
		else{
		}

		AGDistributeLabel.text = WelnoRio.ShortenNumberString((uint)_dadiCount);
		AGJuLongLabel.text = WelnoRio.ShortenNumberString((uint) _julongCount);
	}

	public void SwitchState(bool isSelected){
		if (isSelected) {
			State1.SetActiveRecursively(false);
			State2.SetActiveRecursively(true);
			//重置界面修改过的数据
			_dadiTempCount = 0;
			ResetBox();
		}
		else {
			State1.SetActiveRecursively(true);
			State2.SetActiveRecursively(false);
		}
	}

	public void RefreshNameList(){
		RefreshAGWelfare();
		// Reloading always returns to the first state, which is how Cancel discards an amount in
		// progress.
		SwitchState(false);
		if (_currentAGInfo != null) {
			CProto.GangRole role = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGRoleData((int)_master.GetRoleDBID());
			if (role != null) {
				// Role type 2 builds the member list with true and any other role with false. With
				// no role data for the master player, the list is left unchanged.
				if (role.m_dwRoleType == 2) {
					List.InitialList(_currentAGInfo.memberList, true);
				}
				else{
					List.InitialList(_currentAGInfo.memberList, false);
				}
			}
		}
	}
	
	private void OnMemberList()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
    }

    private void OnAGList()
    {
        Module<ArmyGroupManager>.Instance.OpenAGList = true;
        MainUI.Instance.ShowUIBlock("ArmyGroupUI", true);
    }

    private void OpenAGWelfare()
    {
        MainUI.Instance.ShowUIBlock("AGWelfareUI", true);
    }

    private void OpenAGRecord()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupActivity", true);
    }



	public void ResetBox()
	{
		_dadiTempCount = LimitNum(_dadiTempCount);
		DistributeLabel.text = _dadiTempCount.ToString();
		// Shows what would remain: with a total of 100 and 30 entered, the label reads 30 and the
		// guild label shows 70, shortened. Clamping first keeps the difference from going
		// negative.
		AGDistributeLabel.text = WelnoRio.ShortenNumberString((uint)(_dadiConstantCount - _dadiTempCount));
	}

    private void AddOne()
    {
		try {
			// If the text doesn't parse, the amount keeps its old value and a notice is shown.
			_dadiTempCount = int.Parse(DistributeLabel.text);
		}
		catch (System.Exception) {
			UIMsgCenter.Notify(Localization.GetString("armygroup_bid_numfalse"), false);
			return;
		}
		
		_dadiTempCount = _dadiTempCount + 1;
		ResetBox();
    }

	private int LimitNum(int count){
		if (count > _dadiConstantCount) {
			UIMsgCenter.Notify(Localization.GetString("armygroup_bag_full"), false);
			return _dadiConstantCount;
		}
		return count;
	}

    private void SubOne()
    {
	    try {
			_dadiTempCount = int.Parse(DistributeLabel.text);
		}
		catch (System.Exception) {
			UIMsgCenter.Notify(Localization.GetString("armygroup_bid_numfalse"), false);
			return;
		}
		
		_dadiTempCount = _dadiTempCount - 1;
		if (_dadiTempCount < 0) {
			_dadiTempCount = 0;
		}
		ResetBox();
    }

	void Verify(){
		try {
			_dadiTempCount = int.Parse(DistributeLabel.text);
		}
		catch (System.Exception) {
			UIMsgCenter.Notify(Localization.GetString("armygroup_bid_numfalse"), false);
			return;
		}
		
		// Sending needs a selected member and a guild ID. Amounts above the total, or zero and
		// below, get a notice instead.
		if (CurrentRole != null && _agID != 0 ) {
			if(_dadiTempCount > _dadiConstantCount){
			    UIMsgCenter.Notify(Localization.GetString("armygroup_dadi_false"), false);
			}
			else if(_dadiTempCount <= 0){
			    UIMsgCenter.Notify(Localization.GetString("armygroup_dadi_zero"), false);
			}
			else{
			Module<ArmyGroupManager>.Instance.DistributeBag((uint)_agID, CurrentRole.m_dwRoleId, _dadiTempCount);
			}
		}
	}
	void Cancel(){
		RefreshNameList();
	}
	
	void Update(){
		// The amount is reread only while the label text has no "|" character. The chat_default
		// placeholder counts as 0, and other unparsable text is ignored.
		if (!DistributeLabel.text.Contains("|"))
		{
			if (!DistributeLabel.text.Equals(Localization.GetString("chat_default")))
			{
               	try {
					_dadiTempCount = int.Parse(DistributeLabel.text);
				}
				catch (System.Exception) {
				}
			}
			else {
				_dadiTempCount = 0;
			}
		}
	}
	

	public bool Opened(){
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
}
