/*
 * Each frame, enables the arena button's collider and shows the arena caption only when a current
 * world map exists and its type is not 3. Otherwise it disables the collider and shows the
 * unavailable text. It also shows the arena teaching prompt above the object, or closes it on the
 * poped call.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.TeachingModule;

public class ArenaController : TeachController 
{
 	public UISprite background;
 	public UILabel label;
	public Collider collider;
 	public string showState = "InMainCityState";

    void Update()
    {
        bool bShow = false;

        WorldmapModule worldModule = Assets.Core.Module<WorldmapModule>.Instance;
		if(worldModule != null)
		{
			SceneMap map = worldModule.CurrentMap;
			// With no module or no current map, bShow stays false and the button is disabled.
			if( map!= null) bShow = map.Type != 3;
		}
		
		string str = string.Empty;
		
		if(bShow) str = Localization.GetString("mainui_arena");
		else str = Localization.GetString("arena_false");
		
		this.label.text = str;
		this.collider.enabled = bShow;
    }
    
	public override void OnUIPoped(bool poped)
	{
		if(!poped)
		{
			TeachingManager manager = Assets.Core.Module<TeachingManager>.Instance;
			if(manager.Prompt == PromptType._arena)
			{
				if(gameObject.transform.localScale.x!=0f)
				{
					// The prompt sits above the object with offset 80, while the activity prompt
					// uses below and -80.
					Assets.Core.Module<TeachingManager>.Instance.showHorizonPrompt(gameObject,0,showMode._top,80,ArrowLocation.noSpecify);
					manager.setHorizonText(Localization.GetString("teach_arena"));
					
				}
			}
		}
		else
		{
			Assets.Core.Module<TeachingManager>.Instance.closeHorizonPrompt(gameObject);
		}
	}
}
