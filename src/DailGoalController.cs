/*
 * Shows the babel teaching prompt below this object with offset -80 when the current prompt is the
 * babel one and the object's x scale is not zero. The poped call closes the prompt.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;


public class DailGoalController : TeachController
{
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
			TeachingManager manager = Assets.Core.Module<TeachingManager>.Instance;
			if(manager.Prompt == PromptType._babel)
			{
				if(gameObject.transform.localScale.x!=0f)
				{
					Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,0,showMode._bottom,-80,ArrowLocation.noSpecify);
					manager.setHorizonText(Localization.GetString("teach_babel"));			
				}
			}
		}
		else
		{
			Assets.Core.Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}
	
}
