/*
 * Displays one daily-goal reward slot and handles clicks on it. Reset builds a pack object for the
 * award item and compares the current enliven value with the award threshold to choose the colored
 * or the gray icon. A null award hides the cell and its collider. A click either requests the
 * award or shows the item tip.
 */
using UnityEngine;
using CProto; 
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.DailyGoalModule;
using Assets.Core;

public class GoalRewardCell:MonoBehaviour{

	public UISprite Frame;
	public UISprite Icon;
	public UISprite GrayIcon;
	public UISprite Tag;
	public BoxCollider Collider;
	public uint ItemID { get { return _cellObject.BaseID; } }
	
	/// <summary>
	/// 包含物品信息和鼠标碰撞处理的cellObj
	/// </summary>
	private PackObject _cellObject;		
	private SDailyAward _award;
	private uint _curEnlivenVal;
	private bool _canAcceptOrAccepted;	//能领取或者已经领取

	public void Reset(SDailyAward award){
		if(award != null){
			_award = award;
			_cellObject = Module<PackObjManager>.Instance.CreatePackObj((short)award.m_uiID, (byte)1);
			_curEnlivenVal = Module<DailyGoalManager>.Instance.EnlivenValue;
			// True means the award is claimable or already claimed, e.g. value 40 against
			// threshold 30; the accept flag tells which of the two.
			_canAcceptOrAccepted = _curEnlivenVal >= award.m_uiAwardValue; 
			
			this.Frame.enabled = true;
			this.Collider.enabled = true;
			this.Icon.enabled = _canAcceptOrAccepted;
			this.GrayIcon.enabled = !_canAcceptOrAccepted;
			this.Tag.enabled = award.m_uiAcceptFlag == 1;
			
			this.Icon.spriteName = PackObjManager.GetItemIcon(_cellObject.Data.iconID);
			this.GrayIcon.spriteName = PackObjManager.GetItemIcon(_cellObject.Data.iconID);
			
		}else{
			this.Frame.enabled = false;
			this.Icon.enabled = false;
			this.GrayIcon.enabled = false;
			this.Tag.enabled = false;
			this.Collider.enabled = false;
		}
	}
	
	public void RefreshAccepted(){
		if(null != _award){
			// Re-reads only the accept flag on the stored award object; the icons stay as Reset
			// set them.
			this.Tag.enabled = _award.m_uiAcceptFlag == 1;;
		}
	}
	
	

	void OnClick(){
		if(_canAcceptOrAccepted){
			// A zero flag sends a claim for this item's base id; any other value shows the tip
			// plus the repeat notice.
			if(_award.m_uiAcceptFlag==0){
				Module<DailyGoalManager>.Instance.EnlivenGetAward(this.ItemID);
			}else{
				UITextTip.Instance.ShowText(this._cellObject.GetTipText());
				UIMsgCenter.Notify(Localization.GetString("dailygoal_repeat"));
			}
		}else{
			UITextTip.Instance.ShowText(this._cellObject.GetTipText());
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
