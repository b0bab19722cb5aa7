/*
 * Gives each cell its array index and resets it with the object at the same position, or with null
 * when the array is missing or shorter than the cells. If any object is non-null and the teaching
 * prompt is at the tattoo step, it advances the prompt and points at the close button with the
 * "teach_close" text.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;
using Assets.Core.Helper;

public class WearTattooTable : MonoBehaviour 
{
	public WearTattooCell[] cells;

	public void InitialTable(PackObject[] objts)
	{
		bool flag = false;

		for (int i = 0; i < cells.Length; ++i)
		{
			WearTattooCell cell = cells[i];
			// Index is set before Reset because Reset uses it for the capacity check and the level
			// limit.
			cell.Index = i;

			if (objts != null)
			{
				if (objts.Length > i)
				{
					PackObject obj = objts[i];
					if (obj != null) flag = true;
					cell.Reset(obj);
				}
				else
				{
					cell.Reset(null);
				}
			}
			else
			{
				cell.Reset(null);
			}
		}

		if (flag)
		{
			//prompt 教学 武魂
			TeachingManager prom = Module<TeachingManager>.Instance;
			if(prom.Prompt == PromptType._tattoo)
			{
				prom.UpdatePrompt();
				// The close button is found by name anywhere under TattooBagView's object.
				Transform btnClickTransform = WelnoRio.GetChildRecursively(TattooBagView.Instance.gameObject, "btn_Close");
				Module<TeachingManager>.Instance.showHorizonPrompt(btnClickTransform.gameObject, 130, showMode._left, 0);
				prom.setHorizonText(Localization.GetString("teach_close"));
			}
		}
	}
}
