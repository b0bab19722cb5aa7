/*
 * Row for a manor list, holding name, defence and tax labels plus two button handles;
 * ConvertToString decodes a UTF-8 role name and returns null for null bytes.
 */
using UnityEngine;
using System.Text;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;

public class AGManorItem : MonoBehaviour {
	public UILabel NameLabel;
	public UILabel DefendLabel;
	public UILabel TaxLabel;
	public UIDisableButton FixDisableBtn;
	public UIDisableButton GetDisableBtn;
	private CProto.GangRole _roleData;
	
	void ResetItem(CProto.GangRole role, bool isLeader){
	}

	void GetTax(){
	}

	void FixDefend(){
	}

	public string ConvertToString(byte[] bytes){
		string result = null;
		if (bytes != null) {
			result = Encoding.UTF8.GetString(bytes);
		}
		return result;
	}
}
