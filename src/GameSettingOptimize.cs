/*
 * Two scene components that apply the video-quality level from GameSettingModule right away and
 * apply it again whenever ChangeEffectHandlerEvent fires. BattleOptimization subscribes in
 * OnEnable and unsubscribes on disable or destroy, so it follows its enabled state.
 * MainCityOptimization subscribes once in Start and overrides OptimizaMethod to run the other,
 * light and particle passes inherited from SceneOptimization.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core;
using Assets.GameLogic.GameModules.MainCityModule;


public class BattleOptimization : SceneOptimization {

	void OnEnable()
	{
		BeginSwitch();
	}

	public void BeginSwitch()
	{
		// If the module does not exist yet, nothing is subscribed or applied.
		if (GameSettingModule.Instance != null)
		{
            GameSettingModule.Instance.ChangeEffectHandlerEvent += OptimizaMethod;
            int level = GameSettingModule.Instance.VideoValue;
			OptimizaMethod(level);
		}
	}

	void OnDisable()
	{
		if (GameSettingModule.Instance != null)
			GameSettingModule.Instance.ChangeEffectHandlerEvent -= OptimizaMethod;
	}

	void OnDestroy()
	{
		if (GameSettingModule.Instance != null)
			GameSettingModule.Instance.ChangeEffectHandlerEvent -= OptimizaMethod;
	}
}

public class MainCityOptimization : SceneOptimization {

    void Start()
    {
        // This class does no null check here, so GameSettingModule.Instance must exist when Start
        // runs.
        GameSettingModule.Instance.ChangeEffectHandlerEvent += OptimizaMethod;
        int level = GameSettingModule.Instance.VideoValue;
        OptimizaMethod(level);
    }

    void OnDestroy()
    {
        if (GameSettingModule.Instance != null)
            GameSettingModule.Instance.ChangeEffectHandlerEvent -= OptimizaMethod;
    }

    public override void OptimizaMethod(int level)
    {
        OptimizaOther(level);
        OptimizaLight(level);
        OptimizaParticle(level);
    }

    void Update()
    {
    }

}
