/*
 * Shows the tactics teaching prompt when poped is false and the teaching manager's current prompt
 * is tactics. It calls showHorizonPrompt with 140 and the right show mode. Objects scaled to zero
 * on x are skipped. When poped is true the prompt for this object is closed.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.TeachingModule;

public class TacticsController : TeachController
{
    public override void OnUIPoped(bool poped)
    {
        if (!poped)
        {
            TeachingManager tm = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
            if (tm.Prompt == PromptType._tactics)
            {
                // A zero x scale marks the button as collapsed, so no prompt is attached.
                if (this.gameObject.transform.localScale.x != 0)
                {
                    Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(this.gameObject, 140, Assets.GameLogic.GameModules.TeachingModule.showMode._right, 0, ArrowLocation.noSpecify);
                    tm.setHorizonText(Localization.GetString("teach_btn_tactics"));
                }
            }
        }
        else
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.closeHorizonPrompt(this.gameObject);
        }
    }
}
