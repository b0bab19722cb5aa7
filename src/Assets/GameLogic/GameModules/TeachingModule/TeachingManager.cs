/*
 * Drives tutorial hint prompts. A bitmask of pending prompts arrives through the quest manager's
 * submitted event and is walked one bit at a time into a prompt type. That step may raise a drama
 * notification, and its start time later decides when Update opens the function view. Callers show
 * either the reused horizontal hint or a vertical hint created on first use. Each is positioned,
 * given an arrow and a bobbing tween, and registered with the guide modal state. Closing clears
 * the hint's target and hides that modal state.
 */
using UnityEngine;
using System;

using Assets.Core;

using CProto;

using Assets.GameLogic.GameModules.QuestModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.OperaModule;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.Core.Helper;

namespace Assets.GameLogic.GameModules.TeachingModule
{
	public class TeachingManager : System.IDisposable
	{
		public static TeachingManager Instance { get { return Assets.Core.Module<TeachingManager>.Instance; } }
		private GameObject horizonObject = null;
		private GameObject verticalObject = null;
		
		/// <summary>
		/// _promptType is the step reached within _promptValue's bitmask. While it is not _none,
		/// enableHorizonPrompt refuses unforced hiding and closeHorizonPrompt does nothing.
		/// </summary>
		private PromptType _promptType;
		private uint _promptValue;
		
		/// <summary>
		/// Set when a drama notification is raised. Update waits until more than 3 seconds of real
		/// time have passed since this value before opening the function view.
		/// </summary>
		private float _operaStartTime;
		
		/////////////第一次完成任务//////////////////
		private bool checkBlackUI=false;
		/// <summary>
		/// Compass acts as "no target" here: Update never opens the function view for it, and
		/// resets to it after opening one.
		/// </summary>
		private IconFlyin.FlyTarget _targetType;

		/// <summary>
		/// Write-only switch. Setting it true makes Update poll every frame until the opera has
		/// finished and its delay has elapsed.
		/// </summary>
		public bool CheckBlackUI
		{
			set{checkBlackUI = value;}
		}
		
		public IconFlyin.FlyTarget targetType
		{
			set{_targetType = value;}
		}

		//Get
		
		public PromptType Prompt
		{
			get { return _promptType;}
		}
		
		/// <summary>
		/// Null when no horizontal hint exists yet or it has no Teaching component.
		/// closeHorizonPrompt clears the target, so this returns null after a close.
		/// </summary>
		public GameObject TargetObject
		{
			get { if(horizonObject!=null){ 
					Teaching teach = horizonObject.GetComponent<Teaching>();
					if(teach!=null) return teach.TargetObj;}
				return null;}
		}
		
		//interface
		public TeachingManager()
		{
			_promptType = PromptType._none;
			_promptValue = 0;
			
			UpdatePrompt();
			
			QuestModule.QuestModule module = Module<QuestModule.QuestModule>.Instance;
				
			// The delegate is kept in a field so Dispose can remove the very same handler.
			_submittedHandle = onBeginPrompt;
			module.QuestMgr.submittedEvent += _submittedHandle;
		}
		
		/// <summary>
		/// Scans _promptValue from the bit whose index equals the current type's integer value, up
		/// to index 24. The first set bit at index t makes the type t+1 and returns the mask
		/// shifted right by t, so the next call resumes just above it. If the scan starts at 0 with
		/// a mask of 6, the first call finds bit 1 (type 2, returns 3). The second finds bit 2
		/// (type 3, returns 1). The third finds nothing and resets both value and type.
		/// </summary>
		public UInt32 UpdatePrompt()
		{
			/////服务器会记录当前的已有的promptvalue 用位记录，例如0x03 00000011表示已打开两个指引
			UInt32 realPromptValue = 0;
			if(_promptValue == 0)
			{
				_promptType = PromptType._none;
			}
			else
			{
				int type = (int)_promptType;
				for(;type< 25;++type)
				{
					UInt32 viewValue = (_promptValue >> type) & 0x1;
					if(viewValue == 1 )
					{
						_promptType = (PromptType)(type+1);
						realPromptValue = (_promptValue >> type);
						break;
					}
				}
				
				// Reached only when no set bit was found, so the mask is treated as used up.
				if(type >= 25)
				{
					_promptValue = 0;
					_promptType = PromptType._none;
				}
			}
			
			return realPromptValue;
		}
		
		public void Dispose()
		{
			QuestModule.QuestModule module = Module<QuestModule.QuestModule>.Instance;				
			module.QuestMgr.submittedEvent -= _submittedHandle;
		
			// Forced so the hint is hidden even while a prompt type is still active.
			enableHorizonPrompt(false,true);
		}
		
		public void Update()
		{
			if(checkBlackUI)
			{
				OperaManager mgr = Module<OperaModule.OperaModule>.Instance.operaMgr;
				if(!mgr.IsShowing && Time.realtimeSinceStartup - _operaStartTime > 3.0f && FunctionView.Instance!=null
					&& _targetType!=IconFlyin.FlyTarget.Compass)
				{
					FunctionView.Instance.DoOpen(_targetType);
					// Clearing both the target and the flag makes this a one-shot action for each
					// CheckBlackUI request.
					_targetType = IconFlyin.FlyTarget.Compass;
					checkBlackUI = false;
				}
			}
		}
		
		//private
		
		protected void mirrorHorizonBackground(showMode mode)
		{
			if(horizonObject!=null)
			{
			}
		}
		
		protected void mirrorVerticalBackground(showMode mode)
		{
			if(verticalObject!=null)
			{
				Transform backgroundTransform = verticalObject.transform.Find("background");
				// A bottom placement flips the background vertically through a negative y scale.
				// Any other mode keeps scale 1.
				Vector3 scale = new Vector3(1.0f,1.0f,1.0f);
				if(mode == showMode._top)
				{
					scale.y = 1.0f;
				}
				else if(mode == showMode._bottom)
				{
					scale.y = -1.0f;
				}
				backgroundTransform.localScale = scale;
			}
		}
		
		protected bool isPromptByGrade()
		{
			Player player = Module<CharacterModule.CharacterManager>.Instance.MasterPlayer();
			if(player!=null)
			{
				// Hints shown "by grade" apply only while the player's level is below 7.
				uint level = player.GetAttribute(CONSTANT.LIFEATT_LEVEL);
				if(level<7)
				{
					return true;
				}
			}
		
			return false;
		}
		
		/// <summary>
		/// The tween runs 30 units starting from a point offset from the current position, with z
		/// pinned at -65. For top with y 100 and offset 20 it moves from y 80 to y 50; for bottom
		/// it moves from 120 to 150. Other modes leave the tween as it was.
		/// </summary>
		protected void setVerticalTween(showMode mode,int offset)
		{
			if(verticalObject!=null)
			{
			    Vector3 localPosition = verticalObject.transform.localPosition;
				
				TweenPosition tween = verticalObject.GetComponent<TweenPosition>();
				if(mode == showMode._top)
				{
					tween.from = new Vector3(localPosition.x,localPosition.y - offset,-65);
					tween.to = new Vector3(localPosition.x,localPosition.y - offset - 30,-65);	
				}
				else if(mode == showMode._bottom)
				{
					tween.from = new Vector3(localPosition.x,localPosition.y + offset,-65);
					tween.to = new Vector3(localPosition.x,localPosition.y + offset + 30,-65);	
				}
			}
		}
		
		/// <summary>
		/// Sets a fixed 10-unit swing around the local origin: 5 to -5 along x for left and right,
		/// and along y for top and bottom. The offsets and the current position do not change it.
		/// </summary>
		protected void setHorizonTween(GameObject HintObj,showMode mode,int offset,int offsetY)
		{
			if(HintObj!=null)
			{
			     Vector3 localPosition = HintObj.transform.localPosition;
				
				TweenPosition tween = HintObj.GetComponent<TweenPosition>();
				if(mode == showMode._left)
				{
					tween.from = new Vector3(5,0,-65);
					tween.to = new Vector3(-5,0,-65);	
				}
				else if(mode == showMode._right)
				{
					tween.from = new Vector3(5,0,-65);
					tween.to = new Vector3(-5,0,-65);		
				}
				else if(mode == showMode._top)
				{
					tween.from = new Vector3(0,5,-65);
					tween.to = new Vector3(0,-5,-65);		
				}
				else if(mode == showMode._bottom)
				{
					tween.from = new Vector3(0,5,-65);
					tween.to = new Vector3(0,-5,-65);		
				}
			}
		}
		
		/// <summary>
		/// Setting from and to the current position leaves the tween running without moving the
		/// object.
		/// </summary>
		protected void setHorizonTweenStop(GameObject HintObj)
		{
			if(HintObj!=null)
			{
			     Vector3 localPosition = HintObj.transform.localPosition;
				
				TweenPosition tween = HintObj.GetComponent<TweenPosition>();
				tween.from = new Vector3(localPosition.x,localPosition.y,-65);
				tween.to = new Vector3(localPosition.x,localPosition.y,-65);
			}
		}
		
		/// <summary>
		/// Instantiates a new copy of the horizontal or vertical prefab at the origin and hands the
		/// reference back to the caller.
		/// </summary>
		protected GameObject createPromptObject(bool horizon)
		{
			GameObject promptObject = null;
			if(horizon)
			{
				promptObject = UnityEngine.Object.Instantiate(ResourceMgr.Load("Prefabs/Teaching"),Vector3.zero,Quaternion.identity) as GameObject;
			}
			else
			{
				promptObject = UnityEngine.Object.Instantiate(ResourceMgr.Load("Prefabs/Teaching_vertical"),Vector3.zero,Quaternion.identity) as GameObject;
			}
			
			return promptObject;
		}
		
		/// <summary>
		/// Configures the Teaching component if there is one, then activates the horizontal hint
		/// object.
		/// </summary>
		protected void initPromptObject(GameObject teachObject,GameObject targetObject,int offset,showMode mode,
			int offsetY = 0,ArrowLocation arrowLoc = ArrowLocation.noSpecify)
		{
			Teaching teach = teachObject.GetComponent<Teaching>();
			if(teach != null)
			{
				teach.init(targetObject,offset,mode,offsetY,arrowLoc);	
			}
			
			enableHorizonPrompt(true);
		}
		
		/// <summary>
		/// The vertical object is created on the first call and reused on later calls.
		/// </summary>
		protected void showVerticalPrompt(GameObject targetObject,int offset,showMode mode)
		{
			if(verticalObject == null )
			{
				verticalObject = createPromptObject(false);
			}
			
			initPromptObject(verticalObject,targetObject,offset,mode);
		
			mirrorVerticalBackground(mode);
			
			setVerticalTween(mode,offset);
			
			verticalObject.SetActiveRecursively(true);
			
			GuideModalStateManager.Instance.Initial(targetObject);
		}
		
		//public --
		public void showHorizonPromptByGrade(GameObject targetObject,int offset,showMode mode,
			int offsetY = 0 , ArrowLocation arrowLoc = ArrowLocation.noSpecify)
		{
			// With no master player, or a level of 7 or more, the hint is closed instead of shown.
			if(isPromptByGrade()==false)
			{
				closeHorizonPrompt(targetObject);
				return;
			}
			showHorizonPrompt(targetObject,offset,mode,offsetY,arrowLoc);
		}
		
		/// <summary>
		/// An unspecified arrow location is derived from the mode. If it stays noSpecify, the arrow
		/// is only activated and not moved. Otherwise the enum's integer value indexes
		/// ArrowLocationMgr's table, giving the arrow parent's position, scale and Euler rotation.
		/// </summary>
		public void SetDirection(GameObject hintObject,showMode mode, ArrowLocation arrowLoc)
		{
			// from mode to direction
			if(arrowLoc == ArrowLocation.noSpecify)
			{
				if(mode == showMode._left)
					arrowLoc = ArrowLocation.left;
				else if(mode == showMode._right)
					arrowLoc = ArrowLocation.right;
				else if(mode == showMode._top)
					arrowLoc = ArrowLocation.top;
				else if(mode == showMode._bottom)
					arrowLoc = ArrowLocation.bottom;
			}
			
			
			Transform arrow = hintObject.GetChildRecursively("arrow");
			if( arrow != null)
			{
				if(arrowLoc != ArrowLocation.noSpecify)
				{
					// Set new window position to arrow parent
					Transform arrow_parent = arrow.parent;
					arrow_parent.localPosition = ArrowLocationMgr.Instance.arrowLocs[(int)arrowLoc].pos;
					arrow_parent.localScale = ArrowLocationMgr.Instance.arrowLocs[(int)arrowLoc].scale;
					arrow_parent.localRotation = Quaternion.Euler( ArrowLocationMgr.Instance.arrowLocs[(int)arrowLoc].rot.x,
						ArrowLocationMgr.Instance.arrowLocs[(int)arrowLoc].rot.y,
						ArrowLocationMgr.Instance.arrowLocs[(int)arrowLoc].rot.z );
				}
				
				arrow.gameObject.SetActiveRecursively(true);				
			}

		}

		/// <summary>
		/// Reuses the Teaching singleton's object rather than a prefab copy. Init, direction and
		/// tween are applied again on every call, so one hint can move between targets.
		/// </summary>
		public void showHorizonPrompt(GameObject targetObject,int offset,showMode mode,
			int offsetY = 0 , ArrowLocation arrowLoc = ArrowLocation.noSpecify)
		{
			if(horizonObject == null )
			{
				horizonObject = Teaching.Instance.gameObject;
			}
			
			initPromptObject(horizonObject,targetObject,offset,mode, offsetY,arrowLoc);

			mirrorHorizonBackground(mode);
			
			enableHorizonPrompt(true);

			SetDirection(horizonObject, mode, arrowLoc);
			
			Transform teaching = horizonObject.GetChildRecursively("Teaching");
			if(teaching!=null)
			{
				setHorizonTween(teaching.gameObject,mode,offset,offsetY);
			}
			
			GuideModalStateManager.Instance.Initial(targetObject);
		}
		
		public void enableHorizonPrompt(bool bShow,bool force = false)
		{
			// Hiding is refused while a prompt type is active unless forced; showing always
			// proceeds.
			if(!force && _promptType != PromptType._none && !bShow )
				return;
			
			if(horizonObject != null)
			{
				horizonObject.active = bShow;
				horizonObject.SetActiveRecursively(bShow);
			}
		}
		
		/// <summary>
		/// Acts only when no prompt type is active and the player is outside the by-grade range,
		/// meaning no player or a level of 7 or more.
		/// </summary>
		public void closeHorizonPrompt(GameObject host)
		{
			if(horizonObject != null 
				&& _promptType == PromptType._none
				&& isPromptByGrade()==false)
			{
				horizonObject.SetActiveRecursively(false);

				Teaching teaching = horizonObject.GetComponent<Teaching>();
				if (teaching != null)
				{
					teaching.TargetObj = null;
				}

				GuideModalStateManager.Instance.Hide();
			}
		}
		
		public void closeVerticalPrompt()
		{
			if(verticalObject!=null)
			{
				verticalObject.SetActiveRecursively(false);

				Teaching teaching = verticalObject.GetComponent<Teaching>();
				if (teaching != null)
				{
					teaching.TargetObj = null;
				}

				GuideModalStateManager.Instance.Hide();
			}
		}
		
		public void setPromptText( string text,GameObject promptObject)
		{
			if(promptObject!=null)
			{
				// The label is searched for by name anywhere under the prompt object. If it is
				// absent, the text is dropped without notice.
				Transform childTransform = promptObject.GetChildRecursively("Label");
				if(childTransform!=null)
				{
					GameObject childObject = childTransform.gameObject;
					UILabel label = childObject.GetComponent<UILabel>();
					label.text = text;
				}
			}
		}
		
		public void setHorizonText(string text)
		{
			setPromptText(text,horizonObject);
			
		}
		
		public void setVerticalText(string text)
		{
			setPromptText(text,verticalObject);
		}
		
		//messages
		private QuestManager.SubmittedEventHandler _submittedHandle;
		/// <summary>
		/// Handler for the quest manager's submitted event. It stores the new bitmask and advances
		/// to the next prompt type, folding the buttons if a type was already active before the
		/// update.
		/// </summary>
		public void onBeginPrompt(uint promptvaule)
		{
			_promptValue = promptvaule;
			
			//show promptType
			if(_promptType != PromptType._none && MainUI.Instance!=null)
			{
				Debug.Log(MainUI.Instance.ToString());
				MainUI.Instance.ButtonController.FoldButtons(false);
			}
			
			uint realValue = UpdatePrompt();
			
			Int16 tips = 0;
			// A story notification is raised only when no bits remain above the found one
			// (realValue is 0 or 1) and the type is above 1. Its id is the type plus 1000; for
			// example, type 3 gives 1003.
			if(realValue <= 1 && (int)_promptType > 1)
			{
				tips = (Int16)((Int16)_promptType + 1000);
			}
			
			if(tips > 1000)
			{
				// Recording this time lets Update hold the function view back until 3 seconds
				// after the drama notification.
				_operaStartTime = Time.realtimeSinceStartup;
				NotifyInfo operateNotify = new NotifyInfo();
				operateNotify.notifyString = tips.ToString();
				operateNotify.type = NotifyType._drama;
				Module<MessageModule.MessageModule>.Instance.MessageMgr.Instant = true;	
				Module<MessageModule.MessageModule>.Instance.MessageMgr.addNotifyString(operateNotify);
			}
		}
		
	}
}
