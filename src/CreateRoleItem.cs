/*
 * Drives one selectable class slot on the role-creation screen, where each slot offers a male and
 * a female model, each with its own role ID. Static SelectedItem and SelectedGender hold the
 * choice shared by all slots, and the static _playingAnim tracks which model is animating across
 * slots. Selection goes through OnClick, OnMaleClick or OnFemaleClick, and each ends with
 * CreateRoleUI.Instance.OnSelectRole so the screen reads the new role ID. Only the selected slot
 * stays enabled, so only its Update finishes the camera and model transitions.
 */
using UnityEngine;
using System.Text;
using Assets.Core.Network;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic;
using CProto;

public class CreateRoleItem : MonoBehaviour 
{
	public int	MaleRoleID;
	public int	FemaleRoleID;
	
	public string	BGNormle;
	public string	BGHighLight;

	public string CameraAnimName;
	public string	MaleAppearence;
	public string	FemaleAppearence;
	
	public string Description;
		
	public UISprite OcupationBG;
	public UISprite MaleBG;
	public UISprite FemaleBG;
		
	public TweenPosition	TweenMale;
	public TweenPosition	TweenFemale;
	
	public UILabel DescriptionUI;
	
	private string _returnAnim = null;
	

	
	public static CreateRoleItem	SelectedItem;
	/// <summary>
	/// 1 means the male model and 2 the female. With any other value, neither model is chosen and
	/// SelectedRoleID returns 0.
	/// </summary>
	public static int				SelectedGender;


	private Animation _maleAnim;
	private Animation _femaleAnim;
	
	private int _animStep;
	
	private static Animation _playingAnim;
	
	public static void ShowSkillAnim()
	{
		if (SelectedItem != null && SelectedGender > 0)
		{
			Animation anim = SelectedGender == 1 ? SelectedItem._maleAnim : SelectedItem._femaleAnim;
			anim.Play("showD");
			anim.PlayQueued("showC", QueueMode.CompleteOthers);
		}
	}
	
	public static bool IsPlayingSkillAnim()
	{
		if (SelectedItem != null && SelectedGender > 0)
		{
			Animation anim = SelectedGender == 1 ? SelectedItem._maleAnim : SelectedItem._femaleAnim;
			return anim.IsPlaying("showD");
		}
		return false;
	}

	void Start () 
	{
		_maleAnim = GameObject.Find(MaleAppearence).animation;
		_femaleAnim = GameObject.Find(FemaleAppearence).animation;
		
		_maleAnim["showC"].wrapMode = WrapMode.Loop;
		_femaleAnim["showC"].wrapMode = WrapMode.Loop;
		_maleAnim["showD"].wrapMode = WrapMode.Once;
		_femaleAnim["showD"].wrapMode = WrapMode.Once;
	}
	
	void OnFemaleClick()
	{
		FemaleBG.spriteName = "cr_female_hl";
		MaleBG.spriteName = "cr_male_norm";
				
		SelectedGender = 2;
		StartAnim(_femaleAnim);
		CreateRoleUI.Instance.OnSelectRole();
		ResetColor();
	}
	
	void ResetColor()
	{
	}
	
	/// <summary>
	/// The previously playing model, which may belong to another slot, plays showA and the new one
	/// starts showB. Passing the model already playing returns at once, so a repeated click doesn't
	/// restart its clips.
	/// </summary>
	void StartAnim(Animation anim)
	{
		if (_playingAnim == anim)
		{
			return;
		}
		if (_playingAnim)
		{
			_playingAnim.Play("showA");
		}
		_playingAnim = anim;
		_animStep = 1;
		_playingAnim.Play("showB");
	}
	
	void OnMaleClick()
	{
		FemaleBG.spriteName = "cr_female_norm";
		MaleBG.spriteName = "cr_male_hl";
		
		SelectedGender = 1;
		StartAnim(_maleAnim);
		CreateRoleUI.Instance.OnSelectRole();
		ResetColor();
	}
	
	public void OnClick()
	{
		// PlayCameraAnimation must run while SelectedItem still names the previous slot, because
		// it rewinds that slot's camera clip.
		if (SelectedItem == this)
			return;
		
		PlayCameraAnimation();
		
		if (SelectedGender == 1)
		{
			StartAnim(_maleAnim);
		}
		else if (SelectedGender == 2)
		{
			StartAnim(_femaleAnim);
		}
				
		if (SelectedItem != null)
		{
			SelectedItem.UnSelect();
		}
		
		SelectedItem = this;
		enabled = true;
		
		OcupationBG.spriteName = BGHighLight;		
		DescriptionUI.transform.parent.gameObject.SetActive(true);
		DescriptionUI.text = Localization.GetString(Description);
		
		if (SelectedGender == 1)
		{
			MaleBG.spriteName = "cr_male_hl";
		}
		else if (SelectedGender == 2)
		{
			FemaleBG.spriteName = "cr_female_hl";
		}
		
		TweenFemale.duration = 0.5f;
		TweenMale.duration = 0.5f;
		TweenMale.Play(true);
		TweenFemale.Play(true);

		CreateRoleUI.Instance.OnSelectRole();
		ResetColor();
	}
	
	void Update()
	{
		if (_returnAnim != null)
		{
			Animation anim = Camera.main.animation;
			if (!anim.IsPlaying(_returnAnim))
			{
				_returnAnim = null;
				anim[CameraAnimName].speed = 1.0F;
				anim.Play(CameraAnimName);
			}
		}
		
		// Once showB has ended, this moves on to the looping showC. Setting _animStep to 2 stops
		// the switch from repeating every frame.
		if (_playingAnim != null && _animStep == 1 && !_playingAnim.IsPlaying("showB"))
		{
			_playingAnim.Play("showC");
			_animStep = 2;
		}
	}
	
	void PlayCameraAnimation()
	{
		Animation anim = Camera.main.animation;
		if (SelectedItem)
		{
			_returnAnim = SelectedItem.CameraAnimName;
			// A speed of -3, with time set to the clip length, plays the previous slot's clip
			// backwards at triple speed. For example, a 2-second clip returns in about 0.67 s,
			// after which Update plays this slot's clip forward.
			anim[_returnAnim].speed = -3.0F;
			anim[_returnAnim].time = anim[_returnAnim].length;
			anim.Play(_returnAnim);
		}
		else
		{
			anim[CameraAnimName].speed = 1.0F;
			anim.Play(CameraAnimName);
			_returnAnim = null;
		}
	}
	
	void UnSelect()
	{
		enabled = false;
		SelectedItem = null;
		
		OcupationBG.spriteName = BGNormle;
		MaleBG.spriteName = "cr_male_norm";
		FemaleBG.spriteName = "cr_female_norm";

		TweenMale.duration = 0.3f;
		TweenFemale.duration = 0.3f;
		TweenMale.Play(false);
		TweenFemale.Play(false);
		
		_maleAnim.gameObject.SetObjectColor(Color.white);
		_femaleAnim.gameObject.SetObjectColor(Color.white);
	}
	
	public int SelectedRoleID()
	{
		if (SelectedGender == 1)
		{
			return MaleRoleID;
		}
		else if (SelectedGender == 2)
		{
			return FemaleRoleID;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Returns true when roleId is one of this slot's two IDs, so callers can stop at the first
	/// slot that matches. If this slot isn't selected, the gender is set before OnClick so that the
	/// right model gets highlighted and animated. If the slot is already selected, only a different
	/// gender causes a switch.
	/// </summary>
	public bool SelectRole(int roleId)
	{
		int genderClicked = 0;
		if (roleId == MaleRoleID)
		{
			genderClicked = 1;
		}
		else if (roleId == FemaleRoleID)
		{
			genderClicked = 2;
		}
		
		if (genderClicked > 0)
		{
			if (SelectedItem != this)
			{
				SelectedGender = genderClicked;
				OnClick();		
			}
			else if (SelectedGender != genderClicked)
			{
				if (genderClicked == 1)
				{
					OnMaleClick();
				}
				else
				{
					OnFemaleClick();
				}
			}
			return true;
		}
		
		return false;
	}
}
