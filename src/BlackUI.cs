/*
 * Plays a scripted dialogue overlay. Each instruction's text is typed into the info label one
 * character per frame, and when the opera manager reports the end state, the next instruction
 * runs. Opening the block starts the first instruction and loads the stage background. When
 * exeFirstInstruct returns the end state, the prompt icon set by showPrompt flies out, flyinEvent
 * fires, the block hides and showDrama is called.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.OperaModule;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;

public class BlackUI : MonoBehaviour {
	public delegate void FlyinEventHandler(IconFlyin.FlyTarget targetType);
	/// <summary>
	/// Delay before typing starts. It is reset to INTERVAL on each instruction and counted down by
	/// frame time in Update, so typing normally begins on the next frame.
	/// </summary>
	private float _interval = INTERVAL;
	private ExeState exeState;
	private string message;

	private int pos;
	public GameObject info;

	string iconName;
	IconFlyin.FlyTarget targetType;
	
	const float INTERVAL = 0.0002f;

	public event FlyinEventHandler flyinEvent;
	
	public static BlackUI Instance;

	void Awake()
	{
		Instance = this; 
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		// Once the delay has run out it is not reset here, so textShowUpdate adds one character
		// every frame; a five-character message takes five frames.
		if (_interval <= 0) {
			if (message != null && message != string.Empty) {
				textShowUpdate();
			}
		} else {
			_interval -= Time.deltaTime;
		}
		
		// Polled every frame, so an instruction that finishes by setting the end state is followed
		// by the next one without any callback.
		if (Module<OperaModule>.Instance.operaMgr.InstrutState == ExeState._end) {
			doNextInstruction();
		}
	}

	void setBackground(){
		OperaManager operaManager = Module<OperaModule>.Instance.operaMgr;
		Transform child = WelnoRio.GetChildRecursively (this.gameObject, "Stage");
		Transform plane = child.FindChild ("Plane");
		string bkName = "scene/" + operaManager.StageBackground;
		plane.gameObject.renderer.material.mainTexture = (Texture)ResourceMgr.Load(bkName);

	}

	void OnUIToggle(UIBlock ui){
		if (ui.Opened) {
			MainUI.Instance.ButtonController.EnableCollider(false);
			Module<TeachingManager>.Instance.CheckBlackUI = true;
			Module<OperaModule>.Instance.operaMgr.IsShowing = true;
			doNextInstruction();
			setBackground();
			if (FunctionView.Instance != null){
				// Removing before adding keeps DoOpen subscribed only once, even when the block is
				// opened repeatedly.
				flyinEvent -= FunctionView.Instance.DoOpen;
				flyinEvent += FunctionView.Instance.DoOpen;
			}
		} else {
			MainUI.Instance.ButtonController.FoldButtons(false);
			if (FunctionView.Instance != null){
				// Opens FunctionView with the target stored by showPrompt, independently of
				// flyinEvent.
				FunctionView.Instance.DoOpen(targetType);
			}
			Module<OperaModule>.Instance.operaMgr.IsShowing = false;
			//释放背景
			Transform child = WelnoRio.GetChildRecursively (this.gameObject, "Stage");
			Transform plane = child.FindChild ("Plane");
			// Frees the texture that setBackground loaded, so the next opening loads it again
			// through ResourceMgr.
			Resources.UnloadAsset(plane.gameObject.renderer.material.mainTexture);

			if (WelnoRio.LowMemWaring || WelnoRio.LowMemDevice)
				WelnoRio.UnloadUnuseAndGC();
		}
	}
	
	void doNextInstruction() {
		// While the manager waits for an update, the current text, position and delay are left
		// untouched.
		if (Module<OperaModule>.Instance.operaMgr.InstrutState == ExeState._waitUpdate) {
			return;
		}
		pos = 0;
		_interval = INTERVAL;
		UILabel txt = info.GetComponent<UILabel>();
		txt.text = string.Empty;
		
		OperaManager module = Module<OperaModule>.Instance.operaMgr;
		
		exeState = module.exeFirstInstruct();
		if (exeState == ExeState._end) {
			// Only targets ordered before Album in the enum get the flying icon and the event;
			// iconName and targetType come from the last showPrompt call.
			if ((targetType < IconFlyin.FlyTarget.Album)&&(IconFlyin.Instance != null))
				IconFlyin.Instance.AddIcon (iconName, targetType, true);
			
			if ((targetType < IconFlyin.FlyTarget.Album)&&(flyinEvent != null))
				flyinEvent(targetType);
			
			MainUI.Instance.ShowUIBlock("BlackUI", false);
			module.showDrama();
		}
	}
	
	public void showText(Dialogue dialogue) {
		TalkMessageData dem = Module<TalkMessageManager>.Instance.GetTalkMessageData (dialogue.messageID);
		message = dem.name;
	}
	
	void textShowUpdate()
	{
		Transform text = null;
		text = info.transform;
		UILabel label = text.GetComponent<UILabel>();
		if (label.text.Length == message.Length) {
			return;
		}
		if (pos < message.Length) {
			label.text += message[pos];
			pos++;
		}
	}
	
	public void showPrompt(PromptTarget pt) {
		Transform icon = WelnoRio.GetChildRecursively (this.gameObject, "Sprite");
		Transform tip = WelnoRio.GetChildRecursively (this.gameObject, "textTip");
		if (icon != null && tip != null) {
			UISprite spr = icon.gameObject.GetComponent<UISprite>();
			spr.spriteName = pt.spriteName;

			// Stored for doNextInstruction, which uses them when the instruction sequence ends.
			iconName = pt.spriteName;
			targetType = pt.flyinTarget;
			if (targetType == IconFlyin.FlyTarget.Trainning)
				FunctionView.Instance.SetPractics(true);
			UILabel desc = tip.gameObject.GetComponent<UILabel>();
			string flyInTitle = string.Empty;
			// Only the five listed targets get a hint built from function_openhint and the
			// target's name; any other target clears the label.
			switch(pt.flyinTarget) {
			case IconFlyin.FlyTarget.Bag:
				flyInTitle = string.Format(Localization.GetString("function_openhint"), Localization.GetString("mainui_bag"));
				break;
			case IconFlyin.FlyTarget.Compass:
				flyInTitle = string.Format(Localization.GetString("function_openhint"), Localization.GetString("mainui_compass"));
				break;
			case IconFlyin.FlyTarget.forge:
				flyInTitle = string.Format(Localization.GetString("function_openhint"), Localization.GetString("mainui_forge"));
				break;
			case IconFlyin.FlyTarget.tactics:
				flyInTitle = string.Format(Localization.GetString("function_openhint"), Localization.GetString("mainui_tactics"));
				break;
			case IconFlyin.FlyTarget.Team:
				flyInTitle = string.Format(Localization.GetString("function_openhint"), Localization.GetString("mainui_team"));
				break;
			default:
				flyInTitle = string.Empty;
				break;
			}
			desc.text = flyInTitle;
		}
	}

	public bool Opened()
	{
		UIBlock ui = GetComponent<UIBlock>();
		return ui.Opened;
	}
}
