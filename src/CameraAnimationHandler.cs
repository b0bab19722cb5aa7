/*
 * Shakes the battle's main camera. Once triggerTime seconds have passed since init, each frame
 * puts the camera at its saved position plus a random offset of up to 0.1 per axis. When sustained
 * seconds of shaking are spent, it restores that position and marks the effect triggered.
 */
using System;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;
using UnityEngine;

public class CameraAnimationHandler : EffectControlBase
{
	public float triggerTime;
	public string Animation;
	private float accumTime;
	private Vector3 origPos;
	private GameObject camera;
	private float _sustained;
	/// <summary>
	/// init copies this into the countdown _sustained, so calling init again restarts a full shake.
	/// </summary>
	public float sustained = 0.25f;
	
	/// <summary>
	/// 当实例被注入场景时，MonoBehaviour会自动调用Awake和Start函数。
    ///使用Awake函数可以在脚本最开始的时候初始化变量和脚本状态。
    ///Start函数在第一帧执行之前被调用，正好在Update函数前面，
	/// Awake 调用之后。 
	/// </summary>
	private void Start ()
	{
		this.init();
	}
	
	// Update is called once per frame
	private void Update ()
	{
		this.updateMotion();
	}
	
	public override void updateMotion ()
	{
		this.accumTime += Time.deltaTime;
		
		//第一次调用Update时，gameObject有可能还没有Instantiate，此时camera为空
		if(this.camera == null){
			return;
		}
		if (!base.Triggered) {
			if (this.accumTime >= this.triggerTime && this._sustained > 0f) {
				float r1 = UnityEngine.Random.Range(-0.1f, 0.1f);
				float r2 = UnityEngine.Random.Range(-0.1f, 0.1f);
				float r3 = UnityEngine.Random.Range(-0.1f, 0.1f);
				Vector3 offset = new Vector3(r1, r2, r3);
				
				// Offsets are taken from origPos, not the current position, so jitter does not
				// build up across frames.
				Vector3 newPos = this.origPos + offset;
				this.camera.transform.position = newPos;
				this._sustained -= Time.deltaTime;
			}
			if (this._sustained <= 0f) {
				// Once triggered, later updates leave the camera alone until init clears the flag.
				base.Triggered = true;
				//recover the camera from global effect
				this.camera.transform.position = this.origPos;
			}
		}
	}
	
	public override void init ()
	{
		base.init();
		this.accumTime = 0f;
		// Without the battle module or its main camera, camera stays null and updates only count
		// time.
		if (Module<BattleModule>.Instance != null && Module<BattleModule>.Instance.mainCamera != null) {
			//obtain the camera gameobject
			this.camera = Module<BattleModule>.Instance.mainCamera;
			
			//backup the origianl position of camera
			this.origPos = Module<BattleModule>.Instance.mainCamera.transform.position;
		}
		this._sustained = this.sustained;
	}
}
