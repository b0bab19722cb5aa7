/*
 * Highlights a drop target while a dragged IconCell hovers over it, using its own BGSprite or, if
 * none is set, a ShowDropBG message to components on the same object.
 */
using UnityEngine;
/// <summary>
/// Icon drop slot.
/// </summary>
public class IconDropSlot : MonoBehaviour {

	public UISprite BGSprite;
	
	public string NormalBG;
	
	public string DropBG;

	protected virtual void OnDropedIn(IconCell cell)
	{
		Debug.Log("Droped in.");
	}

	protected virtual void ShowDropedIn(bool show)
	{
		BGSprite.spriteName = show ? DropBG : NormalBG;
	}

	protected virtual bool CanDropIn(IconCell cell)
	{
		return true;
	}

	void OnDropTouch(bool isOver)
	{
		// CanDropIn receives DragController's current dragged cell; subclasses can reject it to
		// keep the normal background.
		if (isOver && CanDropIn(DragController.DragedCell))
		{
			if (BGSprite)
			{
				ShowDropedIn(true);
			}
			else
			{
				SendMessage("ShowDropBG", true, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			if (BGSprite)
			{
				ShowDropedIn(false);
			}
			else
			{
				SendMessage("ShowDropBG", false, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
