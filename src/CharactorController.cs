/*
 * Shows the character-button teaching prompt above this object when the current prompt is the
 * training or the assemble one. A flag set through IsInDialogVirePrompted suppresses it, and the
 * poped call closes the prompt. Awake clears the flag and stores the first instance in the static
 * Instance.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class CharactorController : TeachController 
{
    public static CharactorController Instance;
    private bool _isInDialogPrompted;
	
	void Awake()
	{
        _isInDialogPrompted = false;
		if(Instance == null)
		{
			Instance = this;
		}
	}
	
    public bool IsInDialogVirePrompted
    {
        set { _isInDialogPrompted = value; }
    }

	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
            if (!_isInDialogPrompted)
            {
                TeachingManager manager = Assets.Core.Module<TeachingManager>.Instance;
                if (manager.Prompt == PromptType._trainning)
                {
                    if (gameObject.transform.localScale.x != 0f)
                    {
                        Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject, 0, showMode._top, 80, ArrowLocation.noSpecify);
                        manager.setHorizonText(Localization.GetString("teach_btn_character"));
                    }
                }
                // This check is separate from the training one but uses the same anchor, offset 80
                // and text, so both prompt types look identical.
                if (manager.Prompt == PromptType._assemble)
                {
                    if (gameObject.transform.localScale.x != 0f)
                    {
                        Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject, 0, showMode._top, 80, ArrowLocation.noSpecify);
                        manager.setHorizonText(Localization.GetString("teach_btn_character"));
                    }
                }
            }
		}
		else
		{
			Assets.Core.Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}
}
