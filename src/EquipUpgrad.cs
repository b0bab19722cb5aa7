/*
 * When its UI is not popped and the teaching manager's prompt is forge or inlay, shows a
 * right-side horizontal teaching prompt on this object, with text chosen by the prompt type. When
 * popped, it closes that prompt.
 */
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

//装备进阶
public class EquipUpgrad : TeachController
{
	
	
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
			TeachingManager manager = Module<TeachingManager>.Instance;
			if(manager.Prompt
			== PromptType._forge || manager.Prompt
			== PromptType._inlay
				)
			{
				// No prompt is attached while the object's x scale is zero.
				if(gameObject.transform.localScale.x != 0)
				{
					Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,140,showMode._right,0,ArrowLocation.noSpecify);
					if(manager.Prompt == PromptType._forge)
					{
						manager.setHorizonText(Localization.GetString("teach_btn_forge"));
					}
					else
					{
						manager.setHorizonText(Localization.GetString("teach_inlay"));
					}
				}
			}
		}
		else
		{
			Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}
	
	
}
