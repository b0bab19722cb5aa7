/*
 * Runs the rank body-exam panel. Opening it resets the widgets, builds a render-texture preview of
 * the player's appearance on a base model, and listens for message 17053. BeginExamBody sends the
 * exam request and starts a timed progress animation that Update advances. OnExamResult decodes
 * the server reply. OnShowResult is called from both paths but acts only once the animation has
 * finished and the reply has arrived, whichever comes last. The result view shows pass or fail,
 * the score, the check-item table and a teaching prompt, and sets the static bOpenFromStepUI flag
 * that OnCloseClick uses to choose which panel to toggle.
 */
using System;
using UnityEngine;
using Assets.Core;
using Assets.Core.Network;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using Assets.GameLogic.GameModules.ChatModule;
using PromptType = Assets.GameLogic.GameModules.TeachingModule.PromptType;

public class RankTestView : MonoBehaviour 
{
	public UISprite spriteRank;
	public UILabel labelDefeat ;	// 需要战胜的玩家的自分
	public UILabel tipsLabel;
	
	public UISprite spritePass;			// 测评结果

	public UILabel score;				// 分数显示

	public UITexture apperanceUI;
	public UILabel playerName;
	public UILabel rankName;
	
	public UILabel examing;
	
	public GameObject AppearanceRoot;
	/// <summary>
	/// Created in Init only when missing, so it is reused across openings, and released when the
	/// panel closes.
	/// </summary>
	RenderTexture _appearanceTexture;
	public Camera AppearanceCamera;
	public UISlider slider;

	public RankExamTable table;
	
	public UIDisableButton _btnExam;		// 开始测评按钮
	
	GameObject _goDizuo;
	
	public RankExamingIcon _rotateLoading;			// 测评中的loading图
	
	/// <summary>
	/// Static so UpgradeRankView can set it before opening this panel. When true, closing toggles
	/// UpgradeRankUI instead of this panel. It is cleared on close and set on a passed exam.
	/// </summary>
	public static bool bOpenFromStepUI = false;
	
	bool bExaminig;				// 进行中
	float fExamProgress;		// 测评进度
	/// <summary>
	/// Progress per second, so the default 0.5 finishes in two seconds. BeginExamBody replaces it
	/// with 1/(clip length + 0.3) when the base animation exists: a 2.2 s clip gives 0.4, a 2.5 s
	/// run.
	/// </summary>
	float fMinExamSpeed = 0.5f;
	
	bool bReceivedResult;
	CMD_ARMYRANK_EXAMBODYSC _examInfo;
	
	/// <summary>
	/// One-based index of the localized progress line last appended to the examing label.
	/// </summary>
	int _nCheckItemStep;		// 检查身体进度

	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( bExaminig ) // 测评中
		{
			fExamProgress += Time.deltaTime * fMinExamSpeed;
			// Clamps progress at 1 and ends the run. OnShowResult shows the result here only if
			// the reply already arrived; otherwise OnExamResult shows it later.
			if( fExamProgress > 1.0f )
			{
				fExamProgress = 1.0f;
				bExaminig = false;
				OnShowResult();
			}
			
			// Appends at most one line per frame each time progress passes step/7. Starting from
			// step 1, the line for step 2 appears after 1/7, and the last line, step 7, appears
			// after 6/7.
			if( fExamProgress > _nCheckItemStep / 7.0f )
			{
				_nCheckItemStep ++;	
				ChangeProgressText();
			}
			// Before the reply the bar creeps toward 8%. After it, the bar heads to the real
			// score, so a score of 75 at progress 0.5 shows 0.375, displayed as "37".
			float process = 0.0f;
			if ( !bReceivedResult )
			{
				process = 0.08f;
			}
			else
			{
				process = _examInfo.score / 100.0f;
			}
			
			slider.sliderValue = fExamProgress * process;
			
			// Pads single digits to two characters, e.g. 0.05 becomes "5" and then "05".
			string text = ((int)(slider.sliderValue * 100)).ToString();
			if ( text.Length == 1 )
			{
				text = "0"+text;
			}
			score.text = text;
		}
	}
	
	
	/// <summary>
	/// The 17053 reply handler is registered only while the panel is open and removed on close.
	/// </summary>
	void OnUIToggle( UIBlock ui )
	{
		if( ui.Opened )
		{
			Init();
				
			GameOnlineManager.MainConnection.RegisterMsg(17053, OnExamResult);
			
			TeachingManager teachingManager = Module<TeachingManager>.Instance;
			if(_btnExam.gameObject.active)
			{
				if(teachingManager.Prompt == PromptType._exam || teachingManager.Prompt == PromptType._rank)
				{
					teachingManager.showHorizonPrompt(_btnExam.gameObject, 180, showMode._right);
					teachingManager.setHorizonText(Localization.GetString("teach_rank_begin_exam"));
				}
			}
		}
		else
		{
			if( _appearanceTexture )
				_appearanceTexture.Release();
			GameOnlineManager.MainConnection.UnregisterMsg(17053, OnExamResult);
			bOpenFromStepUI = false;

		}
	}
	
	/// <summary>
	/// Hides the score, slider, loading icon, result sprite, table and progress text and shows the
	/// exam button, so each opening starts from the pre-exam state.
	/// </summary>
	void Init()
	{
		score.gameObject.SetActiveRecursively(false);
		_rotateLoading.gameObject.SetActiveRecursively(false);
		slider.gameObject.SetActiveRecursively(false);
		_rotateLoading.Enable = false;
		slider.sliderValue = 0.0f;
		labelDefeat.text = string.Empty;
		score.text = string.Empty;
		spritePass.gameObject.SetActiveRecursively(false);
		
		examing.gameObject.SetActiveRecursively(false);
		
		_btnExam.gameObject.SetActiveRecursively(true);
		
		table.gameObject.SetActiveRecursively(false);
		if(!_appearanceTexture) 
		{
			// A 450x600 target with a 32-bit depth buffer, which the preview camera renders into
			// and the UITexture displays.
			_appearanceTexture = new RenderTexture(450, 600, 32);
			_appearanceTexture.name = "appTexureArmyRank";
			_appearanceTexture.Create();
			AppearanceCamera.targetTexture = _appearanceTexture;

			apperanceUI.mainTexture = _appearanceTexture;
			
			//update camera matrix
			AppearanceCamera.gameObject.active = false;
			AppearanceCamera.gameObject.active = true;
		}
		Player player = Module<CharacterManager>.Instance.MasterPlayer();
		uint value = player.GetAttribute(CProto.CONSTANT.LIFEATT_ARMY_RANK);
		// The rank attribute is narrowed to short for the table lookup. The icon sprite name is
		// "armyrank_" plus the raw value.
		ArmyRankData data = ArmyRankDataManager.Instance.GetData((short)value);
		if( data != null )
		{
			rankName.text = data.rankName;
			spriteRank.spriteName = "armyrank_" + value.ToString();
		}
		playerName.text = player.Name;
		//pic
		Transform[] trans = AppearanceRoot.transform.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes the root itself, so it is skipped, and only previous
		// preview clones are destroyed.
		foreach( Transform t in trans )
		{
			if( t == AppearanceRoot.transform )	continue;
			Destroy(t.gameObject);
		}
		// Clones the player's Appearance child under the preview root. Moving the clone to the
		// root's layer is what lets the appearance camera render it.
		GameObject obj = player.gameObject.transform.FindChild("Appearance").gameObject;
		GameObject armyRank = NGUITools.AddChild(AppearanceRoot, obj);
		
		WelnoRio.SetLayer(armyRank, AppearanceRoot.layer);
		WelnoRio.DoAction(armyRank.animation, "stand", true, true);
		
		// The base model sits slightly below the character; its "dizhuo" animation sets the exam
		// duration in BeginExamBody.
		UnityEngine.Object pre = ResourceMgr.Load("dizuo/dizhuoPrefab");
		_goDizuo = NGUITools.AddChild(AppearanceRoot, pre as GameObject);
		_goDizuo.transform.localPosition = new Vector3(0, -0.17f, 0);
		
		WelnoRio.SetLayer(_goDizuo, AppearanceRoot.layer);
		WelnoRio.UnlitMaterial(_goDizuo);
		
		WelnoRio.UnlitMaterial(armyRank);
		
		AppearanceCamera.depthTextureMode = DepthTextureMode.Depth;
	}
	
	public void BeginExamBody()
	{
		fExamProgress = 0;

		CMD_ARMYRANK_EXAMBODYCS pkg = new CMD_ARMYRANK_EXAMBODYCS();

		// Sends on the same message id the reply handler is registered under in OnUIToggle.
		pkg.Cmd = 17053;
		pkg.dummy = (byte)1;
		
		GameOnlineManager.MainConnection.SendMsg(pkg); // dummy

		bExaminig = true;
		bReceivedResult = false;
		_btnExam.gameObject.SetActiveRecursively(false);
		
		fExamProgress = 0.0f;
		examing.gameObject.SetActiveRecursively(true);
		
		tipsLabel.gameObject.SetActiveRecursively(false);
		
		_rotateLoading.gameObject.SetActiveRecursively(true);
		
		score.gameObject.SetActiveRecursively(true);
		
		if( _goDizuo != null )
		{
			AnimationState ast = _goDizuo.animation["dizhuo"];
			if( ast != null )
			{
				// The extra 0.3 s lets the bar finish shortly after the base animation does.
				fMinExamSpeed = 1 / (ast.length + 0.3f);	
				WelnoRio.DoAction(_goDizuo.animation, "dizhuo", false, false );
			}
		}

		_nCheckItemStep = 1;
		// ChangeProgressText appends, so the label is cleared before the first line goes in.
		examing.text = string.Empty;
		ChangeProgressText();
		_rotateLoading.Enable = true;
		
		spriteRank.gameObject.SetActiveRecursively(true);
		
		
		slider.gameObject.SetActiveRecursively(true);
	}
	
	void ChangeProgressText()
	{
		examing.text += Localization.GetString("rankUI_test_progress" + _nCheckItemStep );
	}
	
	/// <summary>
	/// Decodes the whole received buffer into _examInfo, which OnShowResult then reads.
	/// </summary>
	void OnExamResult(ref byte[] data , int msgLen )
	{
		_examInfo = new CMD_ARMYRANK_EXAMBODYSC();
		_examInfo.Decode(ref data, 0, msgLen);
		bReceivedResult = true;
		
		OnShowResult();
	}
	
	void OnShowResult()
	{
		// Either caller may arrive first. The guard makes the earlier call a no-op, so the result
		// is shown when the later one runs.
		if( bReceivedResult && !bExaminig )
		{
			_rotateLoading.Enable = false;
			examing.gameObject.SetActiveRecursively(false);
			spritePass.gameObject.SetActiveRecursively(true);
			TeachingManager teachingManager = Module<TeachingManager>.Instance;
			if( _examInfo.result == 1 )
			{
				spritePass.spriteName = "armyrank_pass";
				if(teachingManager.Prompt == PromptType._exam)
				{
					teachingManager.UpdatePrompt();
				}
				
				// A passed exam makes the close button return to the rank step panel.
				bOpenFromStepUI = true;
			}
			else
			{
				spritePass.spriteName = "armyrank_failed";
			}
			
			score.text = _examInfo.score.ToString();
			
			table.gameObject.SetActiveRecursively(true);
			
			table.SetItems(_examInfo);
			
			Transform closeBtnTf = WelnoRio.GetChildRecursively(base.gameObject, "btn_Close");
			if(closeBtnTf != null)
			{
				if(teachingManager.Prompt == PromptType._exam || teachingManager.Prompt == PromptType._rank)
				{
					// On a pass the prompt points at the close button. On a failure it points at
					// the first table row's advance icon, if the table has rows.
					bool flag = true;
					if(_examInfo != null && _examInfo.result != 1)
					{
						flag = false;
					}
					if(flag)
					{
						teachingManager.showHorizonPrompt(closeBtnTf.gameObject, 120, showMode._left);
						teachingManager.setHorizonText(Localization.GetString("teach_close"));
					}
					else if(table.items.Count > 0)
					{
						GameObject iconObj = table.items[0].iconAdvance.gameObject.transform.parent.gameObject;
						teachingManager.showHorizonPrompt(iconObj, 0, showMode._bottom, -130);
						teachingManager.setHorizonText(Localization.GetString("teach_makeprogress"));						
					}
				}
			}
			
			// 101 minus score^0.7 percent. For score 81, 0.81^0.7 is about 0.863, so defeatPercent
			// is about 14.7 and the label shows a win over 86. For score 40 it is about 48.3,
			// shown as lose 48. For score 100 it is 1, shown as win 99.
			double defeatPercent = 101 - Math.Pow(_examInfo.score / 100.0, 0.7) * 100;
			if( _examInfo.score >= 60 )
			{
				int win = 100 - (int)defeatPercent;
				labelDefeat.text = string.Format(Localization.GetString("rankUI_win"), win, rankName.text);
			}
			else
			{
				int lose = (int)defeatPercent;
				labelDefeat.text = string.Format(Localization.GetString("rankUI_lose"), lose, rankName.text);
			}
		}
	}
	
	/// <summary>
	/// Wired to the close button.
	/// </summary>
	void OnCloseClick()
	{
		if( bOpenFromStepUI )
		{
			MainUI.Instance.ToggleUIBlock("UpgradeRankUI");
		}
		else
		{
			MainUI.Instance.ToggleUIBlock("RankTestUI");
		}
	}
}
