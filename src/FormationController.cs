/*
 * When its UI is not popped and the teaching prompt is formation, attaches a top-mode horizontal
 * teaching prompt with the formation text to this object. When popped, it closes that prompt.
 */
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;

//阵法
public class FormationController : TeachController
{
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
			TeachingManager manager = Module<TeachingManager>.Instance;
			if(manager.Prompt
			== PromptType._formation )
			{
				// No prompt is attached while the x scale is zero.
				if(gameObject.transform.localScale.x != 0)
				{
					Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,0,showMode._top,80,ArrowLocation.noSpecify);
					manager.setHorizonText(Localization.GetString("teach_formation_open"));
				}
			}
		}
		else
		{
			Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}	
}
