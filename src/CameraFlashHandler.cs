/*
 * Flashes the main camera's background. After triggerTime seconds, and once the action manager
 * reports Close_init, each frame switches between flash_Color1 and flash_Color2 plus a small
 * random offset. When sustained seconds are spent, it restores the color saved at init and marks
 * the effect triggered.
 */
using System;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;
using UnityEngine;

public class CameraFlashHandler : EffectControlBase
{
	public float triggerTime;
	public string Animation;
	private float accumTime;
	private Color origColor;
	private GameObject camera;
	private float _sustained;
	public float sustained = 0.25f;
	public Color flash_Color1;
	public Color flash_Color2;
	/// <summary>
	/// Chooses the next color; it starts true, so the first flashing frame uses flash_Color1, and
	/// it is reset to true at the end.
	/// </summary>
	bool _flash;
	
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
			if(Module<BattleModule>.Instance == null){
				return;
			}
			// accumTime keeps growing during this wait, so if Close_init comes after triggerTime,
			// flashing starts on its first allowed frame.
			if(!Module<BattleModule>.Instance.ActionMgr.Close_init){
				return;
			}
			if (this.accumTime >= this.triggerTime && this._sustained > 0f) {
				float r1 = UnityEngine.Random.Range(-0.1f, 0.1f);
				float r2 = UnityEngine.Random.Range(-0.1f, 0.1f);
				float r3 = UnityEngine.Random.Range(-0.1f, 0.1f);
				float r4 = UnityEngine.Random.Range(-0.1f, 0.1f);
				// Offset channels are each within ±0.1.
				Color offset = new Color(r1, r3, r3, r4);
				
				Camera camera = this.camera.GetComponent<Camera>();
				if(_flash){
					camera.backgroundColor = flash_Color1 + offset;
				}else{
					camera.backgroundColor = flash_Color2 + offset;
				}
				_flash = !_flash;
				this._sustained -= Time.deltaTime;
			}
			if (this._sustained <= 0f) {
				base.Triggered = true;
				//recover the camera from global effect
				Camera camera = this.camera.GetComponent<Camera>();
				camera.backgroundColor = this.origColor;
				_flash = true;
			}
		}
	}
	
	public override void init ()
	{
		base.init();
		this.accumTime = 0f;
		// Without a battle module or main camera, camera stays null and no color is ever changed.
		if (Module<BattleModule>.Instance != null && Module<BattleModule>.Instance.mainCamera != null) {
			//obtain the camera gameobject
			this.camera = Module<BattleModule>.Instance.mainCamera;
			Camera camera = this.camera.GetComponent<Camera>();
			//backup the original background color of camera
			this.origColor = camera.backgroundColor;
			_flash = true;
			
		}
		this._sustained = this.sustained;
	}
}
