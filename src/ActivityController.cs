/*
 * Drives the activity teaching prompt for this object. A call with poped false shows a horizontal
 * prompt below the object with the activity text, but only while the current prompt is the
 * activity one. A call with true closes that prompt. Awake stores the first instance in the static
 * Instance.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class ActivityController : TeachController 
{	
	public static ActivityController Instance;
	
	void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
			TeachingManager manager = Assets.Core.Module<TeachingManager>.Instance;
			if(manager.Prompt == PromptType._activity)
			{
				// A zero x scale counts as hidden, so no prompt is attached to it.
				if(gameObject.transform.localScale.x!=0f)
				{
					Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,0,showMode._bottom,-80,ArrowLocation.noSpecify);
					manager.setHorizonText(Localization.GetString("teach_activity"));
					
				}
			}
		}
		else
		{
			Assets.Core.Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}
}
