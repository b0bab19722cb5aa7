/*
 * Shows the bag teaching prompt above this object when the current prompt is the bag one. A flag
 * set through IsInBagVirePrompted suppresses it, and the poped call closes the prompt. Awake
 * clears that flag and stores the first instance in the static Instance.
 */
using Assets.Core;
using Assets.GameLogic.GameModules.TeachingModule;

public class BagController : TeachController
{	
	public static BagController Instance;
	private bool _isInBagViewPrompted;
	
	void Awake()
	{
		_isInBagViewPrompted = false;
		if(Instance == null)
		{
			Instance = this;
		}
	}
	
	public bool IsInBagVirePrompted
	{
		set{_isInBagViewPrompted = value;}
	}
	
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
            // The flag only blocks showing; the close branch runs whatever its value.
            if (!_isInBagViewPrompted)
            {
                TeachingManager manager = Assets.Core.Module<TeachingManager>.Instance;
				if(manager.Prompt == PromptType._bag)
				{
					if(gameObject.transform.localScale.x!=0f)
					{
						Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,0,showMode._top,80,ArrowLocation.noSpecify);
						manager.setHorizonText(Localization.GetString("teach_btn_bag"));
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
