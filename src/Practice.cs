/*
 * Runs the attribute-training panel for one player. Opening the panel through OnUIToggle resets
 * the mode to Dan1, subscribes to the PracticeModule refresh events and loads the confirmation
 * setting. PracticeRole is one training attempt: it refreshes the master's dan items and gold,
 * stops if all three attributes are at their maximum, checks the balance for the mode, and then
 * either sends the request or shows a warning, whose answer arrives in OnMsgBoxResult. In one-key
 * mode the attempts repeat: each attribute refresh schedules PracticeRole again after 0.3 seconds,
 * until a maximum, a shortage, a confirmation box or a failure turns it off. _currentMode,
 * _isOneKey, _isMoneyEnough, _isMax and _currentWarning are shared between these steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.PracticeModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using System.Globalization;


public class Practice : MonoBehaviour {
	
	private int 			_modeCount 		= 4;
	public GameObject 		btnTrain;
	public GameObject		btnOneKey;
	public UILabel			OneKeyLabel;
	public BoxCollider		TrainBox;
	public UILabel			DanCount;
	private bool			_isOneKey;
	public PropertyCell		courage;
	public PropertyCell		skill;
	public PropertyCell  	magic;
	/// <summary>
	/// SelectMode and InitialMode loop over these cells, so every entry must be assigned.
	/// </summary>
	public ModeCell[]		AllMode = new ModeCell[4];

	/// <summary>
	/// Awake sets this, so it points to the instance that woke most recently.
	/// </summary>
	public static Practice  Instance;
	private bool			_isHint 		= true;
	/// <summary>
	/// OnMsgBoxResult reads this to know which prompt the pressed button answers.
	/// </summary>
	private WarningType		_currentWarning;			//暂时储存的提示模式
	/// <summary>
	/// Only RefreshGoldPrice sets this, and only for the gold modes.
	/// </summary>
	private uint			_price;						//当前模式的价格
	private bool			_isMax;						// 当前人物的属性满值
	private bool			_isMoneyEnough 	= true;
	
	/// <summary>
	/// SendPracticeRequest casts these values to a byte and sends them as the mode. Dream, for
	/// example, goes out as 9. The order of declaration differs from the numeric order.
	/// </summary>
	public enum PracticeMode
	{
		Dan1 = 6,
		Normal = 8,
		Dan2 = 7,
		Dream = 9,
	}
	
	private enum WarningType
	{
		Consumehint 	= 0,
		MaxHint    	 	= 1,
		MoneyHint  		= 2,
	}
	private PracticeMode _currentMode;
	
	public PracticeMode CurrentMode
	{
		get
		{
			return _currentMode;
		}
		set
		{
			_currentMode = value;
		}
	}
	private uint			_currentCourage;
	private uint			_currentMagic;
	private uint			_currentSkill;
	private uint			_currentCourageAdd;
	private uint			_currentMagicAdd;
	private uint			_currentSkillAdd;
	private uint			_currentCourageMax;
	private uint			_currentMagicMax;
	private uint			_currentSkillMax;
	/// <summary>
	/// RefreshMaster fills these from the master player and the item bag. _danNum and _gold are the
	/// balances that JudgeMoney checks.
	/// </summary>
	private uint			_level;
	private uint			_danNum;
	private uint			_gold;
	
	
	public bool				IsOneKey{
		get{return _isOneKey;}				
	}
	
	private Dictionary<uint,bool>	_resuleDictionary;
	private Player					_master;
	private bool					_isResult 		= false;

	public bool IsResult{
		get{return _isResult;}
		set{_isResult = value;}
	}	
	
	public enum SaveResult
	{
		NoSave = 1,
		Save   = 0,
	}
	private SaveResult 		_useResult = SaveResult.NoSave;
	
	public UILabel RecomLabel;
	public Player Player{get;set;}
	
	/// <summary>
	/// True makes the gold modes ask for confirmation before every request.
	/// </summary>
	public bool Hint
	{
		set{_isHint = value;}
	}
	
	
	void Awake(){
		Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// Each open adds the event handlers and each close removes them. Opens and closes must
	/// therefore stay paired, or a handler would run more than once per event.
	/// </summary>
	public void OnUIToggle(UIBlock ui){
		if(ui.Opened == true)
		{
			InitialMode();
			Debug.Log("UI OPen");
			_isResult = false;
			RefreshRecom();
			CharactorView.Instance.GetCurrentPanel().RefreshPracticePanel(true);
			Module<PracticeModule>.Instance.ResultRefreshEvent += ResetState;
			Module<PracticeModule>.Instance.AttributeRefreshEvent += RefreshAttribute;
			// _isOneKey was just cleared, so the branch below always shows the start label.
			_isOneKey 	= false;
			if(_isOneKey == true)
				OneKeyLabel.text   = Localization.GetString("practice_stoponekey");
			else
				OneKeyLabel.text   = Localization.GetString("practice_onekey");
			_isHint = Module<GameSettingModule>.Instance.PracticeHint;
			TeachingManager teachingManager = Module<TeachingManager>.Instance;
			// The dan count here is the value RefreshMaster read last, since this method does not
			// refresh it. With at least one dan the tutorial arrow points at the train button,
			// otherwise at the close button.
			if(teachingManager.Prompt == PromptType._trainning &&  _currentMode == PracticeMode.Dan1 )
			{
				JudgeMoney(_danNum, 1);
				if(_isMoneyEnough == true)
				{
					Module<TeachingManager>.Instance.showHorizonPrompt(btnTrain,170, showMode._right,0,ArrowLocation.noSpecify );
					teachingManager.setHorizonText(Localization.GetString("teach_practics_train"));
				}
				else
				{
					Transform closeButton = WelnoRio.GetChildRecursively(gameObject,"btn_Close");
					Module<TeachingManager>.Instance.showHorizonPrompt(closeButton.gameObject,130,showMode._left,0,ArrowLocation.noSpecify );
					teachingManager.setHorizonText(Localization.GetString("teach_close"));
				}
			}
		}
		else
		{
			_isResult = false;
			Module<PracticeModule>.Instance.ResultRefreshEvent -= ResetState;
			Module<PracticeModule>.Instance.AttributeRefreshEvent -= RefreshAttribute;
			// When one-key is running, OneKeyPractice flips it off, cancels the pending coroutine
			// and makes the train collider clickable again.
			if(_isOneKey == true)
			{
				OneKeyPractice();
			}
			if(Module<TeachingManager>.Instance.Prompt == PromptType._trainning)
			{
				Transform closeButton = WelnoRio.GetChildRecursively(gameObject,"btn_Close");
				if(closeButton != null)
				{
					Module<TeachingManager>.Instance.closeHorizonPrompt(closeButton.gameObject);
					Module<TeachingManager>.Instance.UpdatePrompt();
				}
			}
		}
	}
	
	/// <summary>
	/// ModeCell.OnClick calls this by name after it has set CurrentMode.
	/// </summary>
	private void SelectMode()
	{
		foreach(ModeCell modeCell in AllMode)
		{
			if(_currentMode == modeCell.practiceMode)
			{
				modeCell.WaitPractice();
				Debug.Log(modeCell);
			}
			else
			{
				modeCell.ResetMethod();
			}
		}
	}
	
	/// <summary>
	/// Works like SelectMode, but first forces the Dan1 mode, so each time the panel opens it
	/// starts on Dan1.
	/// </summary>
	private void InitialMode()
	{
		_currentMode = PracticeMode.Dan1;
		foreach(ModeCell modeCell in AllMode)
			{
				if(_currentMode == modeCell.practiceMode)
				{
					modeCell.WaitPractice();
				}
				else
				{
					modeCell.ResetMethod();
				}
			}
	}
	/// <summary>
	/// The balance thresholds are literal numbers. For example, Dan2 with _danNum 5 runs
	/// JudgeMoney(5, 10); since 5 &lt; 10 the balance is short, so DanLogic stops one-key and shows
	/// a notice.
	/// </summary>
	public void PracticeRole()
	{
		RefreshMaster();
		JudgeMax();
		if(_isMax == true){
			WarningHint(WarningType.MaxHint);
			if(_isOneKey == true)
			{
				OneKeyPractice();
			}
		}
		else
		{
			switch(_currentMode)
			{
				case PracticeMode.Dan1:
					JudgeMoney(_danNum,1);
					DanLogic();
					break;
				case PracticeMode.Normal:
					JudgeMoney(_gold, 2);
					GoldLogic();
					break;
				case PracticeMode.Dan2:
					JudgeMoney(_danNum,10);
					DanLogic();
					break;
				case PracticeMode.Dream:
					JudgeMoney(_gold, 20 );
					GoldLogic();			
					break;
			}
		}
		// During the training tutorial, every attempt moves the arrow to the close button,
		// whatever the attempt's result.
		TeachingManager teachingManager = Module<TeachingManager>.Instance;
		if(teachingManager.Prompt == PromptType._trainning)
		{
			Transform closeButton = WelnoRio.GetChildRecursively(gameObject,"btn_Close");
			Module<TeachingManager>.Instance.showHorizonPrompt(closeButton.gameObject,130,showMode._left,0,ArrowLocation.noSpecify );
			teachingManager.setHorizonText(Localization.GetString("teach_close"));
		}
	}
	
	/// <summary>
	/// Dan modes never ask for confirmation: they send at once when the balance is enough.
	/// </summary>
	private void DanLogic()
	{
		if(_isMoneyEnough == true)
		{
			SendPracticeRequest();
		}
		else
		{
			if(_isOneKey == true)
			{
				OneKeyPractice();
			}
			WarningHint(WarningType.MoneyHint);
		}
	}
	/// <summary>
	/// With confirmation on, one-key is stopped before the box opens. One-key therefore keeps going
	/// in the gold modes only when confirmation is off.
	/// </summary>
	private void GoldLogic()
	{
		if(_isMoneyEnough == true)
		{
			if(_isHint == true)
			{
				if(_isOneKey == true)
				OneKeyPractice();
				WarningHint(WarningType.Consumehint);
			}
			else
			{
				SendPracticeRequest();
			}
		}
		else
		{
			if(_isOneKey == true)
			{
				OneKeyPractice();
			}
			WarningHint(WarningType.MoneyHint);
		}
	}
	
	/// <summary>
	/// Runs after each result through ResetState and after RefreshRole. It enables both buttons
	/// again unless every attribute is at its maximum.
	/// </summary>
	public void DisableBTN()
	{
		RefreshMaster();
		JudgeMax();
		UIDisableButton trainDisable 	= btnTrain.GetComponent<UIDisableButton>();
		UIDisableButton oneKeyDisable 	= btnOneKey.GetComponent<UIDisableButton>();
		if(_isMax == true)
		{	
			if(_isOneKey == true)
				OneKeyPractice();
			WarningHint(WarningType.MaxHint);
		}
		else
		{
			trainDisable.EnableButton(true, null);
			oneKeyDisable.EnableButton(true, null);
		}
	}
	
	
	
	
	/// <summary>
	/// A null player is ignored and leaves the previous Player in place.
	/// </summary>
	public void RefreshRole(Player player, bool changePlayer)
	{
		if(player != null)
		{
			this.Player = player;
			RefreshAttribute();
			DisableBTN();
		}
	}	
	
	
	
	/// <summary>
	/// Player must be set before this runs. Each bonus is current minus base. For example, strength
	/// 120 with base 100 gives a white "100" followed by a green "+20" in NGUI colour markup.
	/// RefreshDynamicInfo runs first and may schedule the next one-key attempt.
	/// </summary>
	private void RefreshAttribute()
	{
		Debug.Log("当前属性");
		_currentCourage 		= Player.Strength();
		_currentMagic			= Player.Intelligence();
		_currentSkill			= Player.SkillValue();
		_currentCourageMax 		= Player.StrengthMax();
		_currentMagicMax		= Player.IntelligenceMax();
		_currentSkillMax		= Player.SkillValueMax();
		uint courageBase  		= Player.StrengthBase();
		uint magicBase    		= Player.IntelligenceBase();
		uint skillBase    		= Player.SkillValueBase();
		uint courageAdd 		= _currentCourage - courageBase;
		uint magicAdd	  		= _currentMagic	  - magicBase;
		uint skillAdd     		= _currentSkill   - skillBase;
		RefreshDynamicInfo();
		courage.maxLabel.text 	= "[FFFFFF]"+courageBase.ToString(CultureInfo.InvariantCulture)+"[-]"+"[00FF00]+"+courageAdd.ToString(CultureInfo.InvariantCulture);
		magic.maxLabel.text   	= "[ffffff]"+magicBase.ToString(CultureInfo.InvariantCulture)+  "[-]"+"[00FF00]+"+magicAdd.ToString(CultureInfo.InvariantCulture);
		skill.maxLabel.text 	= "[ffffff]"+skillBase.ToString(CultureInfo.InvariantCulture)+  "[-]"+"[00FF00]+"+skillAdd.ToString(CultureInfo.InvariantCulture);
		courage.RefreshSlider((float)_currentCourage,	(float)_currentCourageMax);
		magic.RefreshSlider((float)_currentMagic,  		(float)_currentMagicMax);
		skill.RefreshSlider((float)_currentSkill,		(float)_currentSkillMax);
	}
	
	/// <summary>
	/// Any attribute below its maximum leaves training allowed; _isMax turns true only when all
	/// three are at or above their maximum.
	/// </summary>
	private void JudgeMax(){
		//1大于  2等于   3小于
		int courageState = CompareUint(_currentCourage,_currentCourageMax);
		int magicState	 = CompareUint(_currentMagic,_currentMagicMax);
		int skillState   = CompareUint(_currentSkill,_currentSkillMax);
		if((courageState == 3) || (magicState == 3) || (skillState == 3))
		{
			_isMax = false;
		}
		else
		{
			_isMax = true;
		}
	}
	
	/// <summary>
	/// The Dan modes fall through and keep the previous _price.
	/// </summary>
	private void RefreshGoldPrice()
	{
		switch(_currentMode)
		{
		case PracticeMode.Normal:
			_price = (uint)Assets.GameLogic.GameDefines.CSConfig.practiceGold1;
			break;
		case PracticeMode.Dream:
			_price = (uint)Assets.GameLogic.GameDefines.CSConfig.practiceGold3;
			break;
		}
	}
	
	/// <summary>
	/// Unity delivers this by name because gameObject is passed as the box's target. ResultID 0
	/// runs the action of the stored warning. A ticked check box on that button switches off later
	/// confirmations. Any other button turns confirmation back on, but only for the consume prompt.
	/// The result is saved to GameSettingModule either way.
	/// </summary>
	void OnMsgBoxResult(UIMsgBox.Result result)
	{
		if((int)result.ResultID==0)
		{
			switch(_currentWarning)
			{
			case WarningType.Consumehint:
				SendPracticeRequest();
				break;
			case WarningType.MaxHint:
				break;
			case WarningType.MoneyHint:
				MainUI.Instance.ToggleUIBlock("Recharge");
				break;
			}
		 	_isHint = !result.Checked; 
		}
		else
		{
			if(_currentWarning == WarningType.Consumehint)
			_isHint = true;
		}
		Module<GameSettingModule>.Instance.PracticeHint = _isHint;
	}
	
	/// <summary>
	/// Runs as the PracticeModule ResultRefreshEvent handler while the panel is open.
	/// </summary>
	public void ResetState()
	{
		_isResult = false;
		ResetDynamicInfo();
		DisableBTN();
	}
	
	/// <summary>
	/// The request carries the Player's role ID and the mode's enum value.
	/// </summary>
	private void SendPracticeRequest()
	{
		if(this.Player)
		{
			Module<PracticeModule>.Instance.SendRequest(this.Player.GetRoleID(), (byte)_currentMode);
		}
		else
		{
			Debug.Log("the object of practice is null");
		}
	}
	
	/// <summary>
	/// The balance counts as enough when money is at least consume. For example, gold 20 against a
	/// cost of 20 compares equal, so it is enough.
	/// </summary>
	private void JudgeMoney(uint money,uint consume)
	{
		int moneyJudge = CompareUint(money,consume);
		if(moneyJudge == 3)
		{
			_isMoneyEnough = false;
		}
		else
		{
			_isMoneyEnough = true;
		}
	}
	
	private void RefreshDynamicInfo()
	{
		int courageState 		 = CompareUint(_currentCourage,		_currentCourageMax);
		int magicState		 	 = CompareUint(_currentMagic,		_currentMagicMax);
		int skillstate   		 = CompareUint(_currentSkill,		_currentSkillMax);
		_currentCourageAdd		 = Player.StrengthAdd();
		_currentMagicAdd		 = Player.IntelligenceAdd();
		_currentSkillAdd		 = Player.SkillValueAdd(); 
		// The threshold 4 matches the subtraction in DisplayDynamicInfo.
		int courageAddState		 = CompareUint(_currentCourageAdd,	4);
		int magicAddState		 = CompareUint(_currentMagicAdd,	4);
		int skillAddState		 = CompareUint(_currentSkillAdd,	4);
		
		// An attribute below its maximum shows its gain; an attribute at or above its maximum
		// shows the "full" text.
		if(courageState == 3)
		{
			DisplayDynamicInfo(courageAddState,courage,_currentCourageAdd);
		}
		else
		{
			courage.dynamicLabel.text = Localization.GetString("practice_full");
		}
		if(magicState == 3)
		{
			DisplayDynamicInfo(magicAddState,magic,_currentMagicAdd);
		}
		else
		{
			magic.dynamicLabel.text = Localization.GetString("practice_full");
		}
		if(skillstate == 3)
		{
			DisplayDynamicInfo(skillAddState,skill,_currentSkillAdd);
		}
		else
		{
			skill.dynamicLabel.text = Localization.GetString("practice_full");
		}
		if(_isOneKey == true)
		{
			// The string form is needed so that StopCoroutine("PracticeRoleContinue") in
			// OneKeyPractice can cancel the pending attempt.
			StartCoroutine("PracticeRoleContinue",0.3F);
			print("Before WaitAndPrint Finishes " + Time.time);
		}
	}
	
	/// <summary>
	/// Waits waitTime seconds and then runs one more attempt, which keeps the one-key loop going.
	/// </summary>
	IEnumerator PracticeRoleContinue(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		print("WaitAndPrint " + Time.time);
		PracticeRole();
		StopCoroutine("PracticeRoleContinue");
	}
	
	
	private void ResetDynamicInfo()
	{
		courage.dynamicLabel.text 	= string.Empty;
		magic.dynamicLabel.text 	= string.Empty;
		skill.dynamicLabel.text 	= string.Empty;
	}
	
	/// <summary>
	/// JudgeMax, JudgeMoney and RefreshDynamicInfo only test for 3; DisplayDynamicInfo uses all
	/// three results.
	/// </summary>
	private int CompareUint(uint para1,uint para2)
	{
		//1大于  2等于   3小于
		if(para1>para2)
		{
			return 1;
		}
		else if(para1==para2)
		{
			return 2;
		}
		else
		{
			return 3;
		}
	}
	
	/// <summary>
	/// Shows the gain above 4. A gain of 7 gives result 1 and a green "+3"; a gain of 4 gives
	/// result 2 and an orange "+0". A gain of 2 gives result 3 and a fixed "+ 0", because overValue
	/// would be -2.
	/// </summary>
	private void DisplayDynamicInfo(int para, PropertyCell cell, uint number)
	{
		int overValue 			= (int)number - 4;
		switch(para)
		{
		case 1				   :
			cell.dynamicLabel.text 	= "[3DEE11] + "+overValue.ToString(CultureInfo.InvariantCulture)+"[-]";
			break;
		case 2				   :
			cell.dynamicLabel.text 	= "[D5912B] + "+overValue.ToString(CultureInfo.InvariantCulture)+"[-]";
			break;
		case 3				   :
			cell.dynamicLabel.text 	= "[D5912B] + 0[-]";
			break;
			default				   :
			break;
		}
	}
	private void RefreshVIP()
	{
		RefreshMaster();
	}
	
	/// <summary>
	/// The balances come from the master player, while the attributes in RefreshAttribute come from
	/// Player.
	/// </summary>
	private void RefreshMaster()
	{
		_master				=	Module<CharacterManager>.Instance.MasterPlayer();
		_level             	= 	_master.GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		_danNum				=   (uint)Module<ItemBag>.Instance.GetItemCountByID(4003);
		_gold				=	_master.GetAttribute(CProto.CONSTANT.LIFEATT_GOLD);
		RefreshDanCount();
	}
	
	/// <summary>
	/// Every case stores _currentWarning first. MaxHint opens no box: it disables both buttons and
	/// puts the hint on the train button. A dan shortage only shows a notice, so no box result
	/// arrives. A gold shortage opens a yes/no box, and confirming it opens Recharge.
	/// </summary>
	private void WarningHint(WarningType warning)
	{
		UIDisableButton trainDisable = btnTrain.GetComponent<UIDisableButton>();
		UIDisableButton oneKeyDisable = btnOneKey.GetComponent<UIDisableButton>();
		switch(warning)
		{
		case WarningType.Consumehint:
			RefreshGoldPrice();
			_currentWarning = WarningType.Consumehint;
			UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("practice_consume"),(int)_price), UIMsgBox.ButtonType.YESNO_CHECK, gameObject, null, null, null, null);
			break;
		case WarningType.MaxHint:
			_currentWarning = WarningType.MaxHint;
			trainDisable.EnableButton(false,Localization.GetString("practice_maxHint"));
			oneKeyDisable.EnableButton(false,null);
			break;
		case WarningType.MoneyHint:
			_currentWarning = WarningType.MoneyHint;
			if(_currentMode == PracticeMode.Dan1 ||_currentMode == PracticeMode.Dan2)
			{
				UIMsgCenter.Notify(Localization.GetString("practice_nodan"), false);
			}
			else
			{
				UIMsgCenter.MsgBox(Localization.instance.Get("consume_notifynomoney"), UIMsgBox.ButtonType.YESNO, gameObject, null, null, null, null);
			}
			break;
		}
	}
	
	public bool Opened()
	{
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
	
	/// <summary>
	/// A toggle. Turning it on disables TrainBox and starts an attempt at once, and that attempt
	/// may call back here to turn it off again, for example at maximum. Every other caller checks
	/// _isOneKey first, so for them this always acts as a stop.
	/// </summary>
	private void OneKeyPractice()
	{
		_isOneKey = !_isOneKey;
		if(_isOneKey == true)
		{
			_isOneKey = true;
			OneKeyLabel.text   = Localization.GetString("practice_stoponekey");
			TrainBox.enabled = false;
			PracticeRole();
		}
		else
		{
			StopCoroutine("PracticeRoleContinue");
			_isOneKey = false;
			TrainBox.enabled = true;
			OneKeyLabel.text   = Localization.GetString("practice_onekey");
		}
	}
	
	/// <summary>
	/// Starts the next attempt directly, with the same checks as a button press.
	/// </summary>
	public void PracticeSuccess()
	{
		PracticeRole();
	}
	
	public void PracticeFalse()
	{
		if(_isOneKey == true)
		{
			OneKeyPractice();
		}
	}
	
	private void RefreshRecom()
	{
		RecomLabel.text=RecommendManager.Instance.GetRecomData(RecommendManager.RecommendType.Practice);	
	}
	
	private void RefreshDanCount()
	{
		DanCount.text = string.Format(Localization.GetString("practice_dancount"),_danNum);
	}
	
	/// <summary>
	/// ArenaUI opens only when the arena main button's local scale is not zero.
	/// </summary>
	private void OpenArena()
	{
		if((MainButtonController.Instance.ArenaFunction.transform.localScale !=Vector3.zero))
		{
		MainUI.Instance.ToggleUIBlock("ArenaUI");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
