/*
 * Drives the guild welfare panel. On open it selects tab 3 of the CheckController, subscribes
 * RefreshLines and RefreshInfo to the buff refresh event and asks ArmyGroupManager for the buff
 * list. That list then updates the cells, the level label, the progress slider and the ratio text.
 * Buttons on the panel switch to the member, list, activity and bag blocks.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using Assets.GameLogic.Data;

public class AGWelfareView : MonoBehaviour {
	
	public UILabel CurrentLevel;
	public UISlider slider;
	public UILabel ratio;
	
	public AGWelfareCell[] Cells = new AGWelfareCell[15];
	public CheckController Controller;

	// Use this for initialization
	void Start () {
	
	}
	
	public void OnUIToggle(UIBlock ui){
		if (ui.Opened) {
			Controller.SwitchCheck(3);
			// Both handlers are attached before OnWelfareBuff so a reply to that request updates
			// the cells and the progress together.
			Module<ArmyGroupManager>.Instance.RefreshAGBuffEvent += RefreshLines;
			Module<ArmyGroupManager>.Instance.RefreshAGBuffEvent += RefreshInfo;
			Module<ArmyGroupManager>.Instance.OnWelfareBuff();
		}
		else{
			Module<ArmyGroupManager>.Instance.RefreshAGBuffEvent -= RefreshLines;
			Module<ArmyGroupManager>.Instance.RefreshAGBuffEvent -= RefreshInfo;
		}
	}
	
	/// <summary>
	/// Cells below the guild level show as unlocked, the rest as locked. Indices go past Cells
	/// when the level or count is above its length.
	/// </summary>
	private void RefreshLines(List<GangBuffData> datas){
		for (int i = 0; i < Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel && i < datas.Count; i ++) {
			if (Cells[i] != null && datas[i] != null) {
				Cells[i].ResetCell(datas[i], true);
			}
		}
		int temp = Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel;
		int temp2 = datas.Count;
		for (int i = Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel; i < datas.Count; i ++) {
			if (Cells[i] != null && datas[i] != null) {
				Cells[i].ResetCell(datas[i], false);
			}
		}
	}
	
	private void RefreshInfo(List<GangBuffData> datas){
		// With a null list both values stay 0, so the slider fills and the ratio reads 0/0.
		int current = 0;
		int next = 0;
		if (datas != null) {
			current = Module<ArmyGroupManager>.Instance.CurrentAGInfo.Reputation;
			// Below the last buff level, the target is the reputation from GetNextBuff at the
			// current level. At or past that level, the last index (count minus one) is used.
			if (Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel < datas.Count) {
				next = Module<ArmyGroupManager>.Instance.GetNextBuff(Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel).reputation;
			}
			else{
				next = Module<ArmyGroupManager>.Instance.GetNextBuff(datas.Count-1).reputation;
			}
		}
		CurrentLevel.text = Module<ArmyGroupManager>.Instance.CurrentAGInfo.AGLevel.ToString();
		RefreshSlider(current, next);
		ratio.text = current.ToString() + "/" + next.ToString();
	}
	
	public void RefreshSlider(float current, float updateRequest){
		// The ratio is used only while current is below the target; for example, 300 of 1200 gives
		// 0.25. Otherwise the slider is full, which also keeps a zero target out of the division.
		if (current < updateRequest) {
			slider.sliderValue = current / updateRequest;
		}
		else{
			slider.sliderValue = 1f;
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

    private void OpenAGRecord()
    {
        MainUI.Instance.ShowUIBlock("ArmyGroupActivity", true);
    }
    private void OpenAGBag()
    {
		if (CheckMasterType()) {
			// Only role type 2 reaches the bag, after the controller selects tab 4; any other role
			// gets a notice.
			Controller.SwitchCheck(4);
			MainUI.Instance.ShowUIBlock("ArmyGroupBag", true);
		}
		else{
			UIMsgCenter.Notify(Localization.GetString("armygroup_transfer_cancel"), false);
		}
    }
	
	private bool CheckMasterType(){
		bool flag = false;
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		GangRole localRole = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGRoleData((int)player.GetRoleDBID());
		if(localRole != null && localRole.m_dwRoleType == 2)
		{flag = true;}
		return flag;
	}
}
