using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.BattleModule;
/// <summary>
/// 攻击时刻事件处理类。
/// </summary>
public class EffectEventHandler : EffectControlBase
{
	public float triggerTime;
	private float accumTime;
	
	// Use this for initialization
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
		// This fires OnHittingPoint once, on the first frame where the elapsed time reaches
		// triggerTime. A triggerTime of 0 or below fires on the first frame.
		this.accumTime += Time.deltaTime;
		if (!base.Triggered && this.accumTime >= this.triggerTime) {
			base.Triggered = true;
			this.OnHittingPoint();
		}
	}
	
	public override void init ()
	{
		base.init();
		this.accumTime = 0f;
	}
}
