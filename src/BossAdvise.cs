/*
 * Each physics step, shows the elite-entrance sprite, caption and collider only when the current
 * state is showState and the dungeon type is 2. In every other case it hides all three. Clicking
 * toggles the recommended-boss UI block.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.DungeonModule;
public class BossAdvise : MonoBehaviour {
   
    public UISprite background;
    public UILabel label;
    public Collider collider;
    public string[] shutdownUIs;
    public string showState = "DungeonState";

    void FixedUpdate()
    {
        // A null or empty showState skips the whole check, leaving the three widgets as they last
        // were.
        if (!string.IsNullOrEmpty(showState))
        {
            Assets.Core.IState state = Assets.Core.StateManager.Instance.CurrentState();
            if (state != null && state.IsState(showState))
            {
                if (Assets.Core.Module<DungeonModule>.Instance != null && Assets.Core.Module<DungeonModule>.Instance.DungeonType == 2)
                {
                    background.spriteName = "eliteEntrance";
                    // The scale is reset to 110 on every step while shown, so a scale set
                    // elsewhere is overwritten.
                    background.transform.localScale = new UnityEngine.Vector3(110, 110, 1);
                    label.text = Localization.GetString("boss_advise_title");
                    background.enabled = true;
                    label.enabled = true;
                    collider.enabled = true;
				} 
				else
				{
					background.enabled = false;
					label.enabled = false;
					collider.enabled = false;
				}
			}
			else
			{
				background.enabled = false;
				label.enabled = false;
				collider.enabled = false;
			}
			
		}
	}
	
	void OnClick()
	{
		MainUI.Instance.ToggleUIBlock("RecommendBossUI");
	}
}
