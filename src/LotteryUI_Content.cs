/*
 * Runs one lottery draw screen whose kind comes from the static CurrentUI (1 hero, 2 dragon, 3
 * god), set by the main lottery screen. Opening loads the prize list into the picker, refreshes
 * currency and key counts and restyles the screen for that kind. OnOneTime checks bag space, keys
 * and crystals, then confirms by message box before startLottery sends the draw request, locks the
 * buttons and spins the cycler. While spinning, a LotteryHuntResult of 0 turns the button into
 * stop, and pressing it makes the next Update stop the arrow and settle on the awarded item.
 * LotteryStopedListener then unlocks the buttons and opens the result dialog.
 */
using System;
using System.Text;
using UnityEngine;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.LotteryManager;
using Assets.GameLogic.Data;
using Assets.Core;

public class LotteryUI_Content : MonoBehaviour {

	/// <summary>
	/// Amount passed to the cycler's Scroll every frame while a draw runs.
	/// </summary>
	[HideInInspector]
	public const float ScrollSpeed = 0.8f;
	
	public static LotteryUI_Content Instance;

	public UIDisableButton BtnBack;
	public UIDisableButton BtnOne;
	public UIDisableButton BtnClose;

	public UILabel LabelOne;

	public GameObject BtnTen;

	public GameObject DialogResult;

	public GameObject BtnGotoLoterry;

	public UILabel DialogResult_Title;
	public UILabel DialogResult_Name;
	public UILabel DialogResult_Contine;
	public UISlicedSprite DialogResult_Sprite;
	public UISlicedSprite DialogResult_IconBg;

	public UISlicedSprite SpriteDialogBlackBG;

	public UILabel GoldLabel;
	public UILabel CrystalLabel;
	public UILabel HeroKeyLabel;
	public UILabel DragonKeyLabel;

	public UILabel TipLabel;
	public UISlicedSprite TipDiamond;
	public UISlicedSprite TipKey;

	public UITexture textureBG1;
	public UITexture textureBG2;
	public UITexture textureBG3;

	public UILabel leftTitle;
	public UILabel leftDescription;
	public UISlicedSprite spriteLeftTitle;

	/// <summary>
	/// Draw kind: 1 hero, 2 dragon, 3 god. The main screen sets it to 0 on open, and changeBG does
	/// nothing for values outside 1 to 3.
	/// </summary>
	public static int CurrentUI;

	private uint    Gold_Num;
	private uint    Crystal_Num;
	/// <summary>
	/// Key counts cached by RefreshMoney; OnOneTime decides on key use from these, so they are only
	/// as fresh as the last refresh.
	/// </summary>
	private int    Key_Hero_Num;
	private int    Key_Dragon_Num;
	/// <summary>
	/// Crystal price of one draw for the current kind, set by changeBG and compared with the
	/// player's LIFEATT_GOLD attribute in OnOneTime.
	/// </summary>
	private int    Crystal_Cost_Num;
	
	/// <summary>
	/// Item id of the awarded prize, from getPresentID in pickMyLottery; PresentIndex is its first
	/// position in treasureItem and stays unchanged if no match is found.
	/// </summary>
	public int PresentID;
	public int PresentIndex;

	/// <summary>
	/// Prize list and its count as reported by LotteryManager; getData indexes treasureItem only
	/// below this count.
	/// </summary>
	public CProto.TreasureItem[] treasureItem;
	public int treasureItemNum;
	
	public IPTextPicker picker;

	/// <summary>
	/// Picker rows inserted beyond the first five so far. It carries over between openings so later
	/// getData calls edit those rows instead of inserting them again.
	/// </summary>
	private int _insertedRows;

	public IPCycler targetCycler;

    public ScrollDirection scrollDirection = ScrollDirection.Increase;

	/// <summary>
	/// isStartLottery keeps the wheel scrolling in Update; isCountFinish asks the next Update to
	/// stop the wheel and pick the prize.
	/// </summary>
	public bool isStartLottery = false;
    public int timeCount = 0;
    public bool isCountFinish = false;
    /// <summary>
    /// -1 means no pending reply; a 0 is handled once in Update, which resets it to -1.
    /// </summary>
    public static int LotteryHuntResult = -1;
    public int maxCount;
	/// <summary>
	/// True while the one-time button starts a draw, false while it stops a running one.
	/// </summary>
	public bool isSwichBtnLottery = true;
	/// <summary>
	/// Set by getData: true only when the prize count is above zero, and OnOneTime does nothing
	/// while false.
	/// </summary>
	public bool Using = false;
	/// <summary>
	/// Cleared when the crystal confirmation is accepted with its box ticked. After that, crystal
	/// draws start without asking; nothing in this class sets it back to true.
	/// </summary>
	private bool _notifyCostCrystal = true;

	public GameObject arrowSprite;
	private TweenRotation tr;
	private bool isClose = false;

	public enum ScrollDirection
	{
		Increase = 0,
		Decrease = 1,
	}
  
    private void Start()
    {
		// Dims the dialog background to black at 0.6 alpha.
		SpriteDialogBlackBG.color = new  Color(0.0f,0.0f,0.0f,0.6f);
    }

	/// <summary>
	/// Starting runs a 0.08 s ping-pong, ease-out rotation between 200 and 170 degrees on z.
	/// Stopping begins a zero-duration tween to 180 and also sets the local rotation straight to
	/// 180, so the arrow rests at the same angle each time.
	/// </summary>
	private void ArrowAnimationStart(bool start)
	{
		if(start) {
			tr = TweenRotation.Begin(arrowSprite, 0.08f, Quaternion.Euler(0f, 0f, 170f));
			tr.from = new Vector3(0.0f, 0.0f, 200.0f);
			tr.style = UITweener.Style.PingPong;
			tr.method = UITweener.Method.EaseOut;
		} else {
			tr = TweenRotation.Begin(arrowSprite, 0f, Quaternion.Euler(0f, 0f, 180f));
			arrowSprite.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
		}
	}
    
    private void Awake()
    {
        if (targetCycler == null) return;
    }
	
	private int _tweenIndex;
	private float _deltaCount;
	private float _interval;
    /// <summary>
    /// Two stages per frame. While a draw runs, it scrolls the cycler and, on a reply of 0,
    /// switches the button to stop mode. If a stop was requested, it stops the arrow and settles
    /// the wheel on the prize.
    /// </summary>
    private void Update()
    {
        if (targetCycler != null && this.isStartLottery)
		{	
			// Because this flag is cleared here on every running frame, a stop request only takes
			// effect once OnOneTime has also cleared isStartLottery.
			isCountFinish = false;
			targetCycler.Scroll(ScrollSpeed);
			// Only BtnOne is re-enabled, relabelled as stop, so the next OnOneTime press ends the
			// spin; Back and Close stay disabled until LotteryStopedListener.
			if(LotteryHuntResult == 0) {
				isSwichBtnLottery = false;
				LotteryHuntResult = -1;
				BtnOne.EnableButton(true);
				LabelOne.text = Localization.GetString("worldmap_stop");
			}
		}

		if(isCountFinish && targetCycler != null)
		{
			isCountFinish = false;

			ArrowAnimationStart(false);

			pickMyLottery();
		}

    }

	/// <summary>
	/// Looks up the awarded item, sets the result icon and quality background, finds the item's
	/// first index in treasureItem and resets the picker there, then centres the cycler and stops
	/// the wheel. For example, prizes [7, 12, 12] with present 12 give PresentIndex 1. If the item
	/// data is missing, the icon and index stay as they were but the wheel still stops.
	/// </summary>
	private void pickMyLottery()
	{
		PresentID = Assets.Core.Module<LotteryManager>.Instance.getPresentID();

		ItemData itemData = Assets.Core.Module<PackObjManager>.Instance.GetItemData((short)PresentID);

		if(itemData != null ) {
			DialogResult_Sprite.spriteName = PackObjManager.GetItemIcon(itemData.iconID);
			DialogResult_IconBg.color = GameDefines.QualityBGColor(itemData.quality);
		
            // The loop bound is LotteryManager's current count, not the cached treasureItemNum,
            // and the first match wins.
            for (int i = 0; i < Assets.Core.Module<LotteryManager>.Instance.getTreasureNum(); i++)
            {
				if(treasureItem[i].m_dwItemId == PresentID) {
					PresentIndex = i;
					Debug.LogWarning("PresentIndex:" + PresentIndex);
					picker.ResetPickerAtContentIndex(PresentIndex);
					break;
				}
            }
        }

		Debug.LogWarning("Present:" + PresentID);
		targetCycler.CenterOnChild();
		targetCycler.ScrollWheelStartOrStop(false);
		Debug.Log("LotteryUI_Content:Count Finished");
	}

	/// <summary>
	/// Reverses startLottery's button locks and shows the result dialog with the picker's current
	/// title. It also restores start mode: LotteryHuntResult -1, isSwichBtnLottery true and the
	/// one-time label.
	/// </summary>
	private void LotteryStopedListener()
	{
		BtnOne.Enabled = true;
		BtnOne.EnableButton(true);

		BtnBack.Enabled = true;
		BtnBack.EnableButton(true);

		BtnClose.Enabled = true;
		BtnClose.EnableButton(true);

		DialogResult.SetActiveRecursively(true);
		DialogResult_Name.text = picker.CurrentLabelTitle;
		DialogResult_Contine.text = Localization.GetString("lottery_continue_label");

		LotteryHuntResult = -1;
		isSwichBtnLottery = true;

		LabelOne.text = Localization.GetString("lottery_onetime");

		Debug.Log("LotteryUI_Content:LotteryStopedListener");
		Debug.Log("LotteryUI_Content:" + picker.CurrentLabelTitle);
	}
	
	private void LotterySelectionListener()
	{
	}
	
	private void LotteryCenterListener()
	{
	}
    /// <summary>
    /// Only the opening call does work. It resets the button to start mode, reloads the prizes,
    /// hides any old result and refreshes counts and per-kind styling.
    /// </summary>
    public void OnUIToggle(UIBlock ui)
    {
		if(ui.Opened)
		{
			isSwichBtnLottery = true;
			
			getData();
			DialogResult.SetActiveRecursively(false);
			RefreshMoney();
			changeBG();
		}
    }

	/// <summary>
	/// Kinds 1 and 2 format the first tip with the cost and 1 and show the matching key sprite.
	/// Kind 3 formats the second tip with only the cost and hides the key. Each branch shows
	/// exactly one of the three backgrounds. Any other value changes nothing, so Crystal_Cost_Num
	/// keeps its previous value.
	/// </summary>
	public void changeBG()
	{
		if(CurrentUI == 1) {
			Crystal_Cost_Num = (int)Assets.Core.Module<LotteryManager>.Instance.getGoldPerTime1();

			TipLabel.text = string.Format(Localization.GetString("lottery_onetime_tip1") , Crystal_Cost_Num, 1);
			
			TipKey.gameObject.SetActiveRecursively(true);
			TipKey.spriteName = "key_hero";

			DialogResult_Title.text = Localization.GetString("lottery_result_hero");

			textureBG1.gameObject.SetActiveRecursively(true);
			textureBG2.gameObject.SetActiveRecursively(false);
			textureBG3.gameObject.SetActiveRecursively(false);

			leftTitle.text = Localization.GetString("lottery_hero_title");
			leftDescription.text = Localization.GetString("lottery_description1_1");
			// Colour channels are written as 0 to 255 values divided by 255; for example, 52/255
			// is about 0.20.
			spriteLeftTitle.color = new Color (52f/255, 73f/255, 38f/255);
			
		} else if (CurrentUI == 2) {
			Crystal_Cost_Num = (int)Assets.Core.Module<LotteryManager>.Instance.getGoldPerTime2();

			TipLabel.text = string.Format(Localization.GetString("lottery_onetime_tip1") , Crystal_Cost_Num, 1);

			TipKey.gameObject.SetActiveRecursively(true);
			TipKey.spriteName = "key_dragon";

			DialogResult_Title.text = Localization.GetString("lottery_result_dragon");

			textureBG1.gameObject.SetActiveRecursively(false);
			textureBG2.gameObject.SetActiveRecursively(true);
			textureBG3.gameObject.SetActiveRecursively(false);

			leftTitle.text = Localization.GetString("lottery_dragon_title");
			leftDescription.text = Localization.GetString("lottery_description1_2");
			spriteLeftTitle.color = new Color (47f/255, 35f/255, 74f/255);

		} else if (CurrentUI == 3) {
			Crystal_Cost_Num = (int)Assets.Core.Module<LotteryManager>.Instance.getGoldPerTime3();

			TipLabel.text = string.Format(Localization.GetString("lottery_onetime_tip2") , Crystal_Cost_Num);

			TipKey.gameObject.SetActiveRecursively(false);

			DialogResult_Title.text = Localization.GetString("lottery_result_god");
			
			textureBG1.gameObject.SetActiveRecursively(false);
			textureBG2.gameObject.SetActiveRecursively(false);
			textureBG3.gameObject.SetActiveRecursively(true);
			
			leftTitle.text = Localization.GetString("lottery_god_title");
			leftDescription.text = Localization.GetString("lottery_description1_3");
			spriteLeftTitle.color = new Color (1.0f, 183f/255f, 0f);

		}
	}
	

	/// <summary>
	/// Fills the picker from the draw's prize list; rows already present are edited in place and the
	/// rest are inserted.
	/// </summary>
	public void getData()
	{
		// The prize array is replaced on every call; treasureItemNum, not the array length, bounds
		// both loops.
		treasureItem = Assets.Core.Module<LotteryManager>.Instance.getTreasureItem();
		treasureItemNum = Assets.Core.Module<LotteryManager>.Instance.getTreasureNum();

		if(treasureItemNum <= 0) {
			Using = false;
		} else {
			Using = true;
		
			// Edits at most five rows and never more than the list holds.
			for(int i = 0; i<5 && i<treasureItemNum; ++i) {
				// Item ids are cast to short for GetItemData, and indices 0 to 4 are only ever
				// edited, never inserted.
				ItemData itemData = Assets.Core.Module<PackObjManager>.Instance.GetItemData((short)treasureItem[i].m_dwItemId);
				picker.EditElement(i ,itemData.name , string.Empty, PackObjManager.GetItemIcon(itemData.iconID) , "tactics_itemHL" , "icon_frame1" , "icon_bg" , Convert.ToString(itemData.quality));
			}
			
			// For example, with _insertedRows 3 and 10 prizes, indices 5 to 7 are edited and 8 to
			// 9 inserted, leaving _insertedRows at 5; a later list of 6 then edits only index 5.
			for(int j = 5; j<treasureItemNum; ++j) {			
				ItemData itemData = Assets.Core.Module<PackObjManager>.Instance.GetItemData((short)treasureItem[j].m_dwItemId);
				if(j < 5 + _insertedRows) {
					picker.EditElement(j ,itemData.name , string.Empty, PackObjManager.GetItemIcon(itemData.iconID) , "tactics_itemHL" , "icon_frame1" , "icon_bg" , Convert.ToString(itemData.quality));
				} else {
					picker.InsertElement(j ,itemData.name , string.Empty, PackObjManager.GetItemIcon(itemData.iconID) , "tactics_itemHL" , "icon_frame1" , "icon_bg" , Convert.ToString(itemData.quality));
					++_insertedRows;
				}
			}
		}
	}
	
	/// <summary>
	/// The gold label shows the LIFEATT_COPPER attribute and the crystal label shows LIFEATT_GOLD,
	/// both shortened. The key counts are bag counts of the hero and dragon key item ids, kept in
	/// fields for OnOneTime.
	/// </summary>
	public void RefreshMoney()
	{
		Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
		
		GoldLabel.text = Assets.Core.Helper.WelnoRio.ShortenNumberString(player.GetAttribute(CProto.CONSTANT.LIFEATT_COPPER));
		CrystalLabel.text = Assets.Core.Helper.WelnoRio.ShortenNumberString(player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD));
		
		PackObjContainer objContainer = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container;
		
		Key_Hero_Num = objContainer.GetSameItemCount((short)Assets.Core.Module<LotteryManager>.Instance.getHeroKeyID());
		HeroKeyLabel.text = System.Convert.ToString(Key_Hero_Num);
		
		Key_Dragon_Num = objContainer.GetSameItemCount((short)Assets.Core.Module<LotteryManager>.Instance.getDragonKeyID());
		DragonKeyLabel.text = System.Convert.ToString(Key_Dragon_Num);
	}

	/// <summary>
	/// Locks all three buttons, sends the draw request for CurrentUI with 0 as the second argument,
	/// starts the wheel and arrow, and sets isStartLottery so Update keeps scrolling. The money
	/// refresh runs right after sending, so it shows the player data held at that moment.
	/// </summary>
	public void startLottery()
	{
		Awake();
		
		BtnOne.Enabled = false;
		BtnOne.EnableButton(false);
		
		BtnBack.Enabled = false;
		BtnBack.EnableButton(false);
		
		BtnClose.Enabled = false;
		BtnClose.EnableButton(false);

		Assets.Core.Module<LotteryManager>.Instance.LotteryHuntSend(CurrentUI, 0);

		targetCycler.ScrollWheelStartOrStop(true);

		ArrowAnimationStart(true);

		isStartLottery = true;

		RefreshMoney();
	}

	/// <summary>
	/// In start mode the checks run in order. A full bag offers to open the bag. Kind 1 or 2 with
	/// at least one matching key asks to spend it. Otherwise too few crystals offers a recharge,
	/// and enough crystals asks to confirm the cost unless that prompt was turned off. Every dialog
	/// path returns and leaves the draw to its callback. In stop mode it only requests the stop
	/// that Update carries out.
	/// </summary>
	public void OnOneTime()
	{
        if (Using)
        {
		
			if(isSwichBtnLottery)
			{
				// Bag Container 
				PackObjContainer objContainer = Assets.Core.Module<Assets.GameLogic.GameModules.ItemBagModule.ItemBag>.Instance.Container;
				
				// An empty-slot count of zero or less counts as a full bag.
				if(objContainer.GetEmptyCount() <= 0) {
					
					UIMsgCenter.MsgBox(Localization.GetString ("autobattle_bagfull"), UIMsgBox.ButtonType.YESNO, EnsureTransfer,
                                   null, null, null, null);
					return;

				}
				
				if(CurrentUI == 1) 
				{   
					if(Key_Hero_Num >= 1) 
					{
                        ShowCostKeyHero();

						return;
					}
				} else if (CurrentUI == 2) {
					if(Key_Dragon_Num >= 1)
					{
                        ShowCostKeyDragon();

						return;
					}
				} else if (CurrentUI == 3) {

				}

				Player player = Assets.Core.Module<Assets.GameLogic.GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer();
				// The crystal balance is the LIFEATT_GOLD attribute shown on the crystal label;
				// for example, 50 against a cost of 80 opens the lack-crystal box.
				uint gold = player.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
				
				// lack crystal 
				if(gold < Crystal_Cost_Num)
				{
					ShowLackCrystal();
					return;
				}

				if(_notifyCostCrystal)
				{
					ShowCostCrystal();
				}
				else
				{
					startLottery();
				}
			}
			else
			{
				isStartLottery = false;
				isCountFinish = true;
			}
        }
	}

	public void ShowCostKeyHero()
	{
		UIMsgCenter.MsgBox(Localization.GetString("lottery_cost_key_hero"), UIMsgBox.ButtonType.YESNO, OnCostKeyHero,
                                   null, Localization.GetString("yes"), null, null);
	}

	/// <summary>
	/// ResultID 0 is taken as the yes button and starts the draw; any other result does nothing.
	/// </summary>
	public void OnCostKeyHero(UIMsgBox.Result result)
	{
		if(result.ResultID == 0) 
		{
			startLottery ();
		}
		else {
			
			return;
		}
	}
	
	public void ShowCostKeyDragon()
	{
		UIMsgCenter.MsgBox(Localization.GetString("lottery_cost_key_dragon"), UIMsgBox.ButtonType.YESNO, OnCostKeyDragon,
			                           null, Localization.GetString("yes"), null, null);
	}

	public void OnCostKeyDragon(UIMsgBox.Result result)
	{
		if(result.ResultID == 0) 
		{
			startLottery ();
		}
		else {
			
			return;
		}
	}

	public void ShowCostCrystal()
	{
		UIMsgCenter.MsgBox(Localization.GetString("lottery_cost_crystal"), UIMsgBox.ButtonType.YESNO_CHECK, OnCostCrystal, 
		                   null, Localization.GetString("yes"), null, null);
	}

	/// <summary>
	/// On yes, a ticked check box turns off later crystal confirmations before the draw starts.
	/// </summary>
	public void OnCostCrystal(UIMsgBox.Result result)
	{
		if(result.ResultID == 0) 
		{
			if(result.Checked)
			{
				_notifyCostCrystal = false;
			}
			startLottery();
		}
		else {
			
			return;
		}
	}

	public void ShowLackCrystal()
	{
		UIMsgCenter.MsgBox(Localization.GetString("generic_lack_crystal"), UIMsgBox.ButtonType.YESNO, OnLackCrystal, 
			                           null, Localization.GetString("generic_button_charge"), null, null);
	}
	
	/// <summary>
	/// Yes opens the Recharge block; no draw is started on either answer.
	/// </summary>
	public void OnLackCrystal(UIMsgBox.Result result)
	{
		if(result.ResultID == 0) 
		{
			MainUI.Instance.ShowUIBlock("Recharge", true);
		}
	}
	
	/// <summary>
	/// Yes toggles the item bag block so room can be made; no draw is started.
	/// </summary>
	private void EnsureTransfer(UIMsgBox.Result result)
	{
        if (result.ResultID == 0)
		{
			MainUI.Instance.ToggleUIBlock("ItemBagUI");
		}
	}

	/// <summary>
	/// Back and Close both toggle the main lottery block.
	/// </summary>
	public void OnBack()
	{
		MainUI.Instance.ToggleUIBlock("LotteryUI_Main");
	}

	public void OnClose()
	{
		MainUI.Instance.ToggleUIBlock("LotteryUI_Main");
	}

	/// <summary>
	/// Only hides the result dialog.
	/// </summary>
	public void OnContinue()
	{
		DialogResult.SetActiveRecursively(false);
	}

	/// <summary>
	/// Tooltip text uses bracketed hex colour codes to tint the key name, its description and a
	/// price line fixed at 0.
	/// </summary>
	private void OnShowDragonTip()
	{
		string str = "[18AADB]" + Localization.GetString("lottery_key_dragon");
		str += "\n\n[CC6600]" + Localization.GetString("lottery_key_dragon_tip");
		str += "\n\n[FFCC00]" + Localization.GetString("price") + "  0";
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowHeroTip()
	{
		string str = "[18AADB]" + Localization.GetString("lottery_key_hero");
		str += "\n\n[CC6600]" + Localization.GetString("lottery_key_hero_tip");
		str += "\n\n[FFCC00]" + Localization.GetString("price") + "  0";
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowGoldTip()
	{
		string str = "[18AADB]" + Localization.GetString("tips_coin");
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
	
	private void OnShowCrystalTip()
	{
		string str = "[18AADB]" + Localization.GetString("tips_crystal");
		UITextTip.Instance.ShowText(str, null, null, null, null, false, false, false);
	}
}
