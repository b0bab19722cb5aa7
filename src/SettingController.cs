/*
 * When a popped UI closes and the teaching step is _weixin, shows a horizontal prompt on this
 * object if it has a non-zero x scale; when a UI pops up, it closes that prompt.
 */
using UnityEngine;

using CProto;
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.CharacterModule;


public class SettingController : TeachController 
{	
	public override void OnUIPoped (bool poped)
	{
		TeachingManager TM = Module<TeachingManager>.Instance;
		if(poped == false)
		{			
			if(TM.Prompt==PromptType._weixin)
			{
				//提示
				if(gameObject.transform.localScale.x!=0)
				{
					Module<TeachingManager>.Instance.showHorizonPrompt(gameObject, 
							180, showMode._left, 0, ArrowLocation.noSpecify);
					
					TM.setHorizonText(Localization.GetString("teach_click")); 	
				}
			}
			
		}else
		{
			TM.closeHorizonPrompt(gameObject);
		}
	}
}
