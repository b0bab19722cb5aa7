/*
 * Fills a boss-advice panel for the current map. BossAdviseData is loaded in Awake. Opening the
 * block looks up the record keyed by the current map id and copies its six fields into labels. The
 * private handlers switch to other UI blocks; four of them first check the opened-functions list
 * and otherwise show a notice. Warp closes this block and warps to the main city.
 */
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.Worldmap;
using CProto;
using System;
using UnityEngine;
using Assets.Core.DataManager;

public class RecommendBossUIView : MonoBehaviour
{
	private  DataManager<BossAdviseData> _bossAdviseDataMgr = new DataManager<BossAdviseData>();
	
	public UILabel PracticeLabel;
	public UILabel TattooLabel;
	public UILabel ForgeLabel;
	public UILabel FormationLabel ;
	public UILabel TacticeLabel;
	public UILabel BossTips;
	
	private uint _currentMapID;	
	
	public static RecommendBossUIView Instance;
	
	public DataManager<BossAdviseData> BossAdviseDataMgr{
		get{return this._bossAdviseDataMgr;}
	}
	
	void Awake(){
		Instance = this;
		
		_bossAdviseDataMgr.Load("Data/BossAdviseData");
	}
	
	
	public void OnUIToggle(UIBlock ui)
	{
		if (ui.Opened) 
		{
			_currentMapID = Module<WorldmapModule>.Instance.CurrentMap.Id;
			
			// The key is the map id cast to short. When no record exists, the labels keep whatever
			// text they last showed.
			BossAdviseData bossAdvice = _bossAdviseDataMgr.GetData((short)_currentMapID) as BossAdviseData;
			
			if(bossAdvice!=null)
			{
				RefreshData(bossAdvice);
			}
			
		}else
		{
			
		}
		
	}
	
	void RefreshData(BossAdviseData data)
	{
		//修炼
		PracticeLabel.text = data.practice;
		//纹身
		TattooLabel.text=data.tattoo;
		//锻造
		ForgeLabel.text=data.forge;
		//战术
		TacticeLabel.text=data.star;
		//阵型
		FormationLabel.text=data.formation;
		
		BossTips.text = data.boss;
	}
	
	
	
	private void Warp()
	{
		MainUI.Instance.ShowUIBlock("RecommendBossUI",false);
		// The block is hidden and the module state cleared before the warp starts.
		UIMsgCenter.HideModuleState();
		Module<WorldmapModule>.Instance.WarpMainCity();
	}
	
	private void CloseUI()
	{
		MainUI.Instance.ShowUIBlock("RecommendBossUI",false);
	}
	
	//开启修炼
	private void OpenPractice()
	{
		 if(FunctionView.Instance.AllOpenedFunctions.Contains(IconFlyin.FlyTarget.Trainning))
		 {
			MainUI.Instance.ShowUIBlock("PracticeUI", true);	
		 }else
		 {
			//提示功能暂未开通
		 	UIMsgCenter.Notify(Localization.GetString("chat_temp"), false);
		 }
	}
	
	//打开纹身
	private void OpenTattoo()
	{
		if(FunctionView.Instance.AllOpenedFunctions.Contains(IconFlyin.FlyTarget.Tattoo))
		{
			MainUI.Instance.ShowUIBlock("SoulCatch", true);
		}else 
		{
			//提示功能暂未开通
			UIMsgCenter.Notify(Localization.GetString("chat_temp"), false);
		}
	}
	
	//打开阵型
	private void OpenFormation()
	{
		// Unlike the other openers, this one opens its block without checking the opened-functions
		// list.
		MainUI.Instance.ShowUIBlock("FormationUI", true);
	}
	//打开战术
	private void OpenTactice()
	{
		if(FunctionView.Instance.AllOpenedFunctions.Contains(IconFlyin.FlyTarget.tactics))
		{
			MainUI.Instance.ShowUIBlock("Tactics", true);
		}else
		{
			//提示功能暂未开通
			UIMsgCenter.Notify(Localization.GetString("chat_temp"), false);
		}
	}
	//打开锻造
	private void OpenForge()
	{
		if(FunctionView.Instance.AllOpenedFunctions.Contains(IconFlyin.FlyTarget.forge))
		{
			MainUI.Instance.ShowUIBlock("EquipForge", true);	
		}else
		{
			//提示功能暂未开通
			UIMsgCenter.Notify(Localization.GetString("chat_temp"), false);
		}
	}
}
