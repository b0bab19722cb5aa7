/*
 * One name button in a member grid: ResetItem stores the role, shows its decoded name and enables
 * the button only for leaders, and DistributeGoods passes the stored role to ArmyGroupBagView and
 * switches that view's state.
 */
using UnityEngine;
using System.Text;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class AGNameItem : MonoBehaviour {
	public UILabel NameLabel;
	public UIDisableButton DisableBtn;
	private CProto.GangRole _roleData;

	public void ResetItem(CProto.GangRole role, bool isLeader){
		// A null role returns early, keeping the previous role and label.
		if (role == null) {
			return;
		}
		_roleData = role;

		if (isLeader) {
			DisableBtn.EnableButton(true, null);
		} else {
			DisableBtn.EnableButton(false, null);
		}

		NameLabel.text = ConvertToString (role.m_szRoleName);
	}

	void DistributeGoods(){
		ArmyGroupBagView.Instance.CurrentRole = _roleData;
		ArmyGroupBagView.Instance.NameLabel.text = ConvertToString (_roleData.m_szRoleName);
		ArmyGroupBagView.Instance.SwitchState (true);
	}

	public string ConvertToString(byte[] bytes){
		string result = null;
		if (bytes != null) {
			result = Encoding.UTF8.GetString(bytes);
		}
		return result;
	}
}
