/*
 * Shows pending guild join applications. Opening the block reloads the master player's guild info
 * and fills the list from its JoinList, and RejectAll sends a refusal for every applicant.
 */
using UnityEngine;
using System.Collections;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using System.Collections.Generic;

public class ApplyForView : MonoBehaviour {
	
	public ApplyForList List;
	public ArmyGroupInfo CurrentAGInfo;
	/// <summary>
	/// Set in Awake, so the latest instance to wake replaces any earlier one.
	/// </summary>
	public static ApplyForView Instance;
	
	void Awake(){
		Instance = this;
	}

	public void OnUIToggle(UIBlock ui) {
        if (ui.Opened)
        {
			RefreshList();
        }
        else
        {
        }
   	}

	public void RefreshList(){
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		int agID = (int)player.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
		// With no guild ID there is no guild info and the list is emptied.
		if (agID > 0) {
			CurrentAGInfo = Module<ArmyGroupManager>.Instance.GetAGInfo((int)player.GetAttribute(CONSTANT.LIFEATT_GANG_ID));
		} else {
			CurrentAGInfo = null;
		}
		List.InitialList(CurrentAGInfo != null ? CurrentAGInfo.JoinList : new List<GangRole>());
	}

	public bool Opened(){
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
	
	private void RejectAll(){
		if (CurrentAGInfo != null && CurrentAGInfo.JoinList.Count > 0) {
			// Each applicant gets its own SendAgreeJoin call with false; the list itself is not
			// redrawn here.
			foreach(GangRole roleItem in ((IEnumerable<GangRole>)CurrentAGInfo.JoinList)){
				Module<ArmyGroupManager>.Instance.SendAgreeJoin(roleItem.m_dwRoleId, false);
			}
		}
	}
}
