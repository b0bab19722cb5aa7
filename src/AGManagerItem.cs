/*
 * Renders one member row of the group management list from a CProto.GangRole and turns a click
 * into a context menu of member actions. Each OnFunction handler checks the viewer's role type and
 * the target's current position, then opens a yes/no box. That box's Ensure handler sends a
 * transfer, promote, leave or friend request through ArmyGroupManager or RelationshipManager. A
 * declined box runs SwitchPosition again to restore the position label. A click also makes this
 * row ArmyGroupUIView's current member and asks that view to highlight it.
 */
using UnityEngine;
using System.Text;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.GameLogic.GameModules.RelationshipModule;

public class AGManagerItem : MonoBehaviour {
	public UILabel NameLabel;
	public UILabel PositionLabel;
	public UILabel RankLabel;
	public UILabel LevelLabel;
	public UILabel ContributeLabel;
	public UILabel ReputationLabel;
	public UILabel PowerLabel;
	public UILabel Occupybel;
	public UISlicedSprite HLBg;
	/// <summary>
	/// Member shown by this row; it stays null until ResetItem runs, and OnClick ignores clicks
	/// while it is null.
	/// </summary>
	public CProto.GangRole Info;
	/// <summary>
	/// The viewer's own member data, fetched again on each click and read by the OnFunction
	/// handlers.
	/// </summary>
	private CProto.GangRole _masterData;

	// Use this for initialization
	void Awake () {
		HLBg.enabled = false;
	}

	public void ResetItem(CProto.GangRole data){
		HLBg.enabled = false;
		Info = data;
		NameLabel.text = ConvertToString (data.m_szRoleName);
		SwitchPosition (data.m_dwRoleType);
		LevelLabel.text = data.m_dwRoleLvl.ToString ();
		// The rank name is looked up with the member's rank cast to short.
		RankLabel.text = ArmyRankDataManager.Instance.GetData ((short)data.m_dwRank).rankName;
		ContributeLabel.text = data.m_dwContribution.ToString ();
		ReputationLabel.text = data.m_dwReputation.ToString ();
		PowerLabel.text = data.m_dwCombat.ToString ();
		// The occupation column always shows a dash.
		Occupybel.text = "-";
	}

	/// <summary>
	/// Decodes a UTF-8 byte name; null bytes give null rather than an empty string.
	/// </summary>
	public string ConvertToString(byte[] bytes){
		string result = null;
		if (bytes != null) {
			result = Encoding.UTF8.GetString(bytes);
		}
		return result;
	}

	/// <summary>
	/// Maps position 0, 1 and 2 to the position_3, position_2 and position_1 texts; any other value
	/// leaves the label unchanged.
	/// </summary>
	public void SwitchPosition(int position){
		switch (position) { 
		case 0:
			PositionLabel.text = Localization.GetString("armygroup_position_3");
			break;
		case 1:
			PositionLabel.text = Localization.GetString("armygroup_position_2");
			break;
		case 2:
			PositionLabel.text = Localization.GetString("armygroup_position_1");
			break;
		}
	}

	void OnClick(){
		_masterData = ArmyGroupManager.Instance.GetAGRoleData((int)ArmyGroupUIView.Instance.Master.GetRoleDBID());
		uint _roleID = ArmyGroupUIView.Instance.Master.GetRoleDBID ();
		// 点击自己退出
		if (Info == null || Info.m_dwRoleId == _roleID) {
			return;
		} else {
			string function1 = Localization.GetString("armygroup_position_leader");
			// The callback strings match the names of the OnFunction methods below, so renaming a
			// method means changing its string here.
			string callback1 = "OnFunction1";
			string function2 = Localization.GetString("armygroup_position_elite");
			string callback2 = "OnFunction2";
			string function3 = Localization.GetString("armygroup_position_normal");
			string callback3 = "OnFunction3";
			string function4 = Localization.GetString("armygroup_position_4");
			string callback4 = "OnFunction4";
			string function5 = Localization.GetString("armygroup_position_5");
			string callback5 = "OnFunction5";
			string function6 = Localization.GetString("armygroup_position_6");
			string callback6 = "OnFunction6";
			// Viewers with role type 2 get all six actions; everyone else gets only function4 and
			// function6.
			if (_masterData.m_dwRoleType == 2) {
				UIRelationshipTip.Instance.Show(gameObject, // Show on the gameobject
				                                function1, callback1,
				                                function2, callback2,
				                                function3, callback3,
				                                function4, callback4,
				                                function5, callback5,
				                                function6, callback6, null, null);
			} else {
				UIRelationshipTip.Instance.Show (gameObject, // Show on the gameobject
				                                 function4, callback4,
				                                 function6, callback6,
				                                 null, null, null, null,
				                                 null, null, null, null,
				                                 null, null);
			}
		}
		HLItem ();
	}

	void OnFunction1(){
		string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
		// Transfer needs a decodable name and a viewer with role type 2; otherwise a cancel
		// warning is shown.
		if (!string.IsNullOrEmpty (name) && _masterData.m_dwRoleType == 2) {
			UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_transfer_tips1"), name), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureTransfer));
		} else {
			UIMsgCenter.Warning(Localization.GetString("armygroup_transfer_cancel"));
		}
	}

	void OnFunction2(){
		string name = ArmyGroupManager.Instance.ConvertToString(Info.m_szRoleName);
		if (!string.IsNullOrEmpty (name) && _masterData.m_dwRoleType == 2) {
			// A target that is already elite gets a warning instead of a confirm box.
			if (Info.m_dwRoleType == (int)ArmyGroupPosition.ELITE) {
				UIMsgCenter.Warning(Localization.GetString("armygroup_jingying_have"));
			} else {
				UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_transfer_tips2"), name), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsurePromote));
			}
		}
	}

	void OnFunction3(){
		string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
		if (!string.IsNullOrEmpty (name) && _masterData.m_dwRoleType == 2) {
			if (Info.m_dwRoleType == (int)ArmyGroupPosition.NORMAL) {
				UIMsgCenter.Warning(Localization.GetString("armygroup_normal_have"));
			} else {
				UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_transfer_tips3"), name), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsurePromote));
			}
		}
	}

	void OnFunction4(){
		string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
		// Does nothing when the viewer's name equals the member name; otherwise player info is
		// requested with ArmyGroupUIView's object name as the second argument.
		if (ArmyGroupUIView.Instance.Master.name == name) {
			return;
		} else {
			RelationshipManager.Instance.RequestPlayerInfos (name,ArmyGroupUIView.Instance.gameObject.name);
		}
	}

	void OnFunction5(){
		string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
		// Only a viewer with role type 2 gets the leave confirm box.
		if (_masterData.m_dwRoleType == 2) {
			UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_transfer_tips4"), name), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureLeave));
		}else{
			UIMsgCenter.Warning(Localization.GetString("armygroup_transfer_cancel"));
		}
	}

	void OnFunction6(){
		string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
		// The friend confirm box is offered to every viewer, with no role check.
		UIMsgCenter.MsgBox(string.Format(Localization.GetString("armygroup_transfer_tips6"),name), UIMsgBox.ButtonType.YESNO, new UIMsgBox.OnMsgBoxResult(EnsureFriend));
	}

	void EnsureTransfer(UIMsgBox.Result result){
		if ((int)result.ResultID == 0) {
			ArmyGroupManager.Instance.SendTransferRequest(Info.m_dwRoleId);
		} else {
			// Declining restores the position label from the member's stored role type.
			SwitchPosition(Info.m_dwRoleType);
		}
	}

	void EnsurePromote(UIMsgBox.Result result){
		if ((int)result.ResultID == 0) {
			// The target's current position sets the promote argument: NORMAL sends 1, ELITE sends
			// 0, and any other position sends nothing. For example, an elite chosen through
			// OnFunction3 and confirmed yields SendPromoteRequest(id, 0).
			if (Info.m_dwRoleType == (int)ArmyGroupPosition.NORMAL) {
				ArmyGroupManager.Instance.SendPromoteRequest(Info.m_dwRoleId, 1);
			} else if(Info.m_dwRoleType == (int)ArmyGroupPosition.ELITE){
				ArmyGroupManager.Instance.SendPromoteRequest(Info.m_dwRoleId, 0);
			}
		} else {
			SwitchPosition(Info.m_dwRoleType);
		}
	}

	void EnsureLeave(UIMsgBox.Result result){
		if ((int)result.ResultID == 0) {
			ArmyGroupManager.Instance.SendLeaveRequest(Info.m_dwRoleId);
		} else {
			SwitchPosition(Info.m_dwRoleType);
		}
	}

	void EnsureFriend(UIMsgBox.Result result){
		if ((int)result.ResultID == 0) {
			string name = ArmyGroupManager.Instance.ConvertToString (Info.m_szRoleName);
			// A name that decodes to null or empty cannot be added and shows a failure warning.
			if (!string.IsNullOrEmpty(name)) {
				RelationshipManager.Instance.AddFriend (name);
			} else {
				UIMsgCenter.Warning(Localization.GetString("armygroup_friend_false"));
			}
		} else {
			SwitchPosition(Info.m_dwRoleType);
		}
	}

	void HLItem(){
		// Skipped when no ArmyGroupUIView exists; otherwise this row becomes its current member
		// item before HLMember runs.
		if (ArmyGroupUIView.Instance != null) {
			ArmyGroupUIView.Instance.CurrentMemItem = this;
			ArmyGroupUIView.Instance.HLMember();
		}

	}

}
