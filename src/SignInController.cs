/*
 * Shows the sign-in teaching prompt. When poped is false and no in-dialog prompt has been flagged,
 * it asks the teaching manager for a horizontal prompt below this object. The text is the salary
 * or the welfare string, matching the manager's current prompt type. When poped is true it closes
 * that prompt. Instance keeps the first controller that awoke.
 */
using UnityEngine;

public class SignInController : TeachController
{
    public static SignInController Instance;
    private bool _isInDialogPrompted;
    void Awake()
    {
        _isInDialogPrompted = false;
        if(Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Write-only. While it is set true, OnUIPoped(false) shows no prompt.
    /// </summary>
    public bool IsInDialogVirePrompted
    {
        set { _isInDialogPrompted = value; }
    }

    public override void OnUIPoped(bool poped)
    {
        if(!poped)
        {
            if(!_isInDialogPrompted)
            {
                Assets.GameLogic.GameModules.TeachingModule.TeachingManager tm = Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance;
                if(tm.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._salary)
                {
                    // An object scaled to zero on x is skipped, so no prompt is attached to a
                    // collapsed button.
                    if(this.gameObject.transform.localScale.x != 0)
                    {
                        Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(this.gameObject, 0, Assets.GameLogic.GameModules.TeachingModule.showMode._bottom, -80, Assets.GameLogic.GameModules.TeachingModule.ArrowLocation.noSpecify);
                        tm.setHorizonText(Localization.GetString("teach_signin_salary"));
                    }
                }
                if(tm.Prompt == Assets.GameLogic.GameModules.TeachingModule.PromptType._welfare)
                {
                    if(this.gameObject.transform.localScale.x != 0)
                    {
                        Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.showHorizonPrompt(this.gameObject, 0, Assets.GameLogic.GameModules.TeachingModule.showMode._bottom, -80, Assets.GameLogic.GameModules.TeachingModule.ArrowLocation.noSpecify);
                        tm.setHorizonText(Localization.GetString("teach_signin_welfare"));
                    }
                }
            }
        }
        else
        {
            Assets.Core.Module<Assets.GameLogic.GameModules.TeachingModule.TeachingManager>.Instance.closeHorizonPrompt(this.gameObject);
        }
    }
}
