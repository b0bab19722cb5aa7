/*
 * Keeps the tutorial spotlight (Mask) on the object a guide step points at. While a target is set,
 * Update runs SpecialHandle each frame. That check clears the target or sets _close when a
 * blocking panel is open, the player is outside the main city, or Teach is inactive. If the target
 * passes, Show re-places the spotlight only when the target moved or its active state differs from
 * this object's. With no target, the mask is hidden and BtnHandle may adopt a menu-button target
 * from TeachingManager.
 */
using UnityEngine;
using Core = Assets.Core;
using GameModules = Assets.GameLogic.GameModules;

public class GuideModalStateManager : MonoBehaviour
{
	public static GuideModalStateManager Instance;
	public Camera _uiCamera;
	public Camera _frontCamera;

	private GameObject  _target;
	/// <summary>
	/// Show converts this cached position, so the spotlight goes where Update last saw the target.
	/// </summary>
	private Vector3 	_lastTargetPos = new Vector3();
	private int			_offset;
	private bool		_lastTargetActive;

	public GuideModalState Mask;
	private bool _close = false;
	private int _level;

	public GameObject Teach; 
	
    void Awake()
	{
		Instance = this;
		Mask.gameObject.SetActiveRecursively(false);
	}

	void Start()
	{
		if(Teaching.Instance != null)
		{
			_target = Teaching.Instance.TargetObj;
		}
		
	}
	public void Show()
	{
		Camera cam = NGUITools.FindCameraForLayer(_target.layer);

		Mask.gameObject.layer = _target.layer;

		Vector3 pos1 = cam.WorldToScreenPoint(_lastTargetPos); //将这个物体的世界坐标转化为屏幕坐标

		Vector3 pos = _frontCamera.ScreenToWorldPoint(pos1); //将上面的屏幕坐标转化为UI摄像机下世界坐标

				
		transform.position = pos; 

		pos = transform.localPosition;

		// Only x and y come from the converted point; z is forced to -300.
		transform.localPosition = new Vector3(pos.x, pos.y, -300);

		// The quick-quest button gets the spotlight shifted 65 units left.
		if(_target.name=="btn_quickquest")
		{
			transform.localPosition = new Vector3(pos.x-65, pos.y, -300);
		}
		Mask.SetPosition(_target);
	}

	public void Hide()
	{
		// Hide only drops the target; Update hides the mask on its next frame.
		if(_target != null)
		{
			_target = null;
		}
	}

	public void Initial(GameObject targetObject)
	{
		_target = targetObject;

	}

	void SpecialHandle()
	{
		// Leaving the main city drops the target entirely, so guidance stops until a new target is
		// assigned.
		if(Core.Module<GameModules.Worldmap.WorldmapModule>.Instance != null)
		{
			bool inMainCity = Core.Module<GameModules.Worldmap.WorldmapModule>.Instance.InMainCity();

			if(!inMainCity)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}
		else
		{
			_close = false;
		}


		if(Core.Module<GameModules.CharacterModule.CharacterManager>.Instance != null && Core.Module<GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer() != null)
		{
			// _level is cached here and read later by BtnHandle to skip the character button above
			// level 15.
			_level = (int)Core.Module<GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);
		}

		bool f1 = false;
		if (RegPhone.Instance != null)
		{
			f1 = RegPhone.Instance.Opened();
			if(f1)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}

		// A quick-quest target is cleared once it reaches this check; the no-target branch of
		// Update can re-adopt it from TeachingManager on a later frame.
		if(_target.name == "btn_quickquest")
		{
			_target = null;
			_close = true;
			return;
		}

		bool f2 = false;
		if (OperaUI.Instance != null)
		{
			f2 = OperaUI.Instance.Opened();
			if(f2)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}

		bool f3 = false;
		if (WorldMapView.Instance != null)
		{
			f3 = WorldMapView.Instance.Opened();
			if(f3)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}

		GameModules.TeachingModule.TeachingManager _teachMgr = Core.Module<GameModules.TeachingModule.TeachingManager>.Instance;
		// In the welfare prompt, an open sign-in view blocks guidance only when the VIP level is
		// below 2.
		if(_teachMgr.Prompt == GameModules.TeachingModule.PromptType._welfare)
		{
			bool f4 = false;
			if (SignInView.Instance != null)
			{
				f4 = SignInView.Instance.Opened();
			
				int _vipLevel = (int)Core.Module<GameModules.CharacterModule.CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_VIP);

				if(f4 && _vipLevel < 2)
				{
					_target = null;
					_close = true;
					return;
				}
				else
				{
					_close = false;
				}


			}
		}
		
		bool f5 = false;
		if (BlackUI.Instance != null)
		{
			f5 = BlackUI.Instance.Opened();
			if(f5)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}
		
		bool f6 = false;
		if (ArenaUI.Instance != null)
		{
			f6 = ArenaUI.Instance.Opened();
			if(f6)
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}

		bool f7 = false;
		if (InteractiveUI.Instance != null)
		{
			f7 = InteractiveUI.Instance.Opened();
			// The accept button is guided only while the interactive panel is open; otherwise the
			// target is dropped.
			if(!f7 && _target.name == "AcceptBtn")
			{
				_target = null;
				_close = true;
				return;
			}
			else
			{
				_close = false;
			}
		}

		// An inactive Teach hides the mask but keeps the target, so guidance resumes once Teach is
		// active again.
		if(!Teach.active)
		{
			Mask.gameObject.SetActiveRecursively(false);
			_close = true;
			return;
		}
		else
		{
			_close = false;
		}
	}

	void Update()
	{
		if(_target != null)
		{			
			SpecialHandle();

			if(_close)
			{
				return;
			}

			// Unfolding the buttons and activating the mask run on every frame the target passes
			// the checks.
			MainUI.Instance.ButtonController.FoldButtons(false);
			Mask.gameObject.SetActiveRecursively(true);

			Vector3 targetPos = _target.transform.position;
			bool needChangeDirection = false;
			if( targetPos != _lastTargetPos )
			{
				needChangeDirection = true;
			}
			_lastTargetPos = targetPos;

			
			bool targetActiveness = _target.active;
			bool needChangeActiveness = false;
			if( targetActiveness != _lastTargetActive )
			{
				needChangeActiveness = true;
			}
			_lastTargetActive = targetActiveness;


			// Show runs when the target moved since the last frame or when its activity differs
			// from this object's; a stationary target is still re-shown each frame while the two
			// disagree on being active.
			if( _lastTargetActive != this.gameObject.active || needChangeDirection)
			{
				Show();
			}

		}
		else
		{
			Mask.gameObject.SetActiveRecursively(false);

			if(Core.Module<GameModules.TeachingModule.TeachingManager>.Instance !=null)
			{
				GameObject target =Core.Module<GameModules.TeachingModule.TeachingManager>.Instance.TargetObject;
				if(target != null)
				{
					
					if(target.name == "btn_quickquest")
					{
						_target = Core.Module<GameModules.TeachingModule.TeachingManager>.Instance.TargetObject;
					}
				}
			}

			// BtnHandle is consulted only while BlackUI exists and is closed.
			if(BlackUI.Instance != null && !BlackUI.Instance.Opened())
			{
				BtnHandle();
			}
		}
	}

	/// <summary>
	/// Adopts TeachingManager's target when it is one of the listed menu buttons, except the arena
	/// button in all cases and the character button once _level exceeds 15; _close is reset for any
	/// listed name, even when the target is not adopted.
	/// </summary>
	public void BtnHandle()
	{
		if(Core.Module<GameModules.TeachingModule.TeachingManager>.Instance !=null)
		{
			GameObject target =Core.Module<GameModules.TeachingModule.TeachingManager>.Instance.TargetObject;
			if(FunctionView.Instance != null && target != null)
			{
				if(target.name == "btn_team" || target.name == "btn_arena"
				   || target.name == "btn_equipupgrad" || target.name == "btn_skill"
				   || target.name=="btn_bag" || target.name == "btn_character"
				   || target.name == "btn_soulstamp" || target.name == "btn_team")
				{
					if(target.name=="btn_character" && _level > 15)
					{
						
					}
					else
					{
						if(target.name=="btn_arena")
						{
							
						}
						else
						{
							Initial(target);		
						}
					}
					
					_close = false;
				}
			}
		}
	}
}
