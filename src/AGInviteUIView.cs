/*
 * Shows a group invitation built from the invite data held by SystemMessageView and answers it.
 * Joining reports result 0 and sends a join request for that group, declining reports result 1,
 * and both then hide the AGInviteUI block.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.RelationshipModule;

public class AGInviteUIView : MonoBehaviour {
	public UILabel label;

	// Use this for initialization
	void Start () {

	}

	public void OnUIToggle(UIBlock ui){
		if (ui.Opened) {
			InitialBox();
		} else {

		}
	}

	void InitialBox(){
		if (SystemMessageView.Instance != null) {
			// The localized template receives Name as {0} and AGName as {1}.
			label.text = string.Format(Localization.GetString("armygroup_invite"), SystemMessageView.Instance.Name, SystemMessageView.Instance.AGName);
		}
	}

	void EnJoin(){
		if (SystemMessageView.Instance != null) {
			ArmyGroupManager.Instance.InviteResult(0, SystemMessageView.Instance.InviteID, SystemMessageView.Instance.TargetID);
			ArmyGroupManager.Instance.SendJoinRequest((uint)SystemMessageView.Instance.AGID);
		}
		// The block is hidden even when no invite data exists.
		MainUI.Instance.ShowUIBlock ("AGInviteUI", false);
	}

	void CloseUI(){
		if (SystemMessageView.Instance != null) {
			ArmyGroupManager.Instance.InviteResult(1, SystemMessageView.Instance.InviteID, SystemMessageView.Instance.TargetID);
		}
		MainUI.Instance.ShowUIBlock ("AGInviteUI", false);
	}
}
