/*
 * Animates a gizmo marker that swings about Z and pulses in scale, with timings from the dungeon
 * team controller's duration. Rolling shows the object and either restarts both tweens (enable
 * true) or resumes them, then sets a stop time of half or the full duration. Update disables the
 * tweens once that time passes. ResetRolling restarts the tweens but hides the object, and setting
 * Hide to true makes later Rolling calls return at once.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.DungeonModule;
using CProto;
using UnityEngine;

public class SurfaceEvent : MonoBehaviour
{
	#region Fields

	public TweenRotation tweenRotation;
	public TweenScale tweenScale;

	public float rotateZ = 30f;
	public float scaleMin = 0.5f;
	public float scaleMax = 1.0f;

	private float _timeToStop;
	private float _rollStartTime;

	private bool _hide;

	#endregion

	#region Methods

	void Update()
	{
		// A zero _timeToStop means no stop is armed; with duration 2, an enabled roll stops after
		// 1 s and a resumed one after 2 s.
		if (_timeToStop != 0 && (Time.realtimeSinceStartup - _rollStartTime) >= _timeToStop)
		{
			StopRolling();
		}
	}
	
	#endregion

	#region Properties

	public bool Hide
	{
		get { return _hide; }
		set
		{
			_hide = value;
			// Setting false only clears the flag and does not reactivate the object.
			if (_hide)
			{
				gameObject.SetActive(false);
			}
		}
	}

	#endregion

	#region Interface

	public void Rolling(bool enable)
	{
		if (_hide)
		{
			return;
		}

		gameObject.SetActive(true);
		if (enable)
		{
			ResetRotate();
			ResetScale();
		}
		else
		{
			tweenRotation.enabled = true;
			tweenScale.enabled = true;
		}
		
		var teamCtrl = Module<DungeonModule>.Instance.Team;
		_timeToStop = enable ? teamCtrl.duration / 2 : teamCtrl.duration;
		_rollStartTime = Time.realtimeSinceStartup;
	}
	
	public void ResetRolling()
	{
		ResetRotate();
		ResetScale();

		gameObject.SetActive(false);
	}
	
	#endregion

	#region Internal

	private void StopRolling()
	{
		_timeToStop = 0;
		tweenRotation.enabled = false;
		tweenScale.enabled = false;
	}
	
	private void ResetRotate()
	{
		var teamCtrl = Module<DungeonModule>.Instance.Team;

		// Rotation sweeps from +rotateZ to -rotateZ over the full duration, and when it finishes
		// OnTweenFinished deactivates the object.
		UITweener.Begin<TweenRotation>(tweenRotation.gameObject, teamCtrl.duration);
		tweenScale.style = UITweener.Style.Once;
		tweenRotation.from = new Vector3(0, 0, rotateZ);
		tweenRotation.to = new Vector3(0, 0, -rotateZ);
		tweenRotation.onFinished += OnTweenFinished;
		tweenRotation.enabled = true;
	}
	
	private void ResetScale()
	{
		var teamCtrl = Module<DungeonModule>.Instance.Team;

		// Scale ping-pongs between scaleMin and scaleMax on every axis, with half the duration as
		// the tween length.
		UITweener.Begin<TweenScale>(tweenScale.gameObject, teamCtrl.duration / 2);
		tweenScale.style = UITweener.Style.PingPong;
		tweenScale.from = Vector3.one * scaleMin;
		tweenScale.to = Vector3.one * scaleMax;
		tweenScale.enabled = true;
	}

	void OnTweenFinished(UITweener tween)
	{
		gameObject.SetActive(false);
	}
	
	#endregion
}
