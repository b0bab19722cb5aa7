/*
 * Swaps a sprite between normal, hover and pressed names in response to UI hover and press events.
 */
using UnityEngine;


public class SwitchButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public UILabel Label;

	public string text
	{
		get{return Label.text;}
		set{Label.text = value;}
	}
	void OnEnable()
	{
		// OnEnable can run before Start on the first enable, so target may still be unset here;
		// the null check covers that.
		if(target != null)target.spriteName = UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite;
	}
	
	void Start()
	{
		// Without an assigned target, the first UISprite found in this object or its children is
		// used.
		if(target == null) target = GetComponentInChildren<UISprite>();
	}
	
	void OnHover (bool isOver)
	{
		if(!enabled) return;
		if(target != null)
		{
			if(isOver)
			{
				target.spriteName = hoverSprite;
			}
			else
			{
				target.spriteName = normalSprite;
			}
				
		}
	}
	
	void OnPress (bool pressed)
	{
		if(!enabled)return;
		if(target != null)
		{
			if(pressed)
			{
				target.spriteName = pressedSprite;
			}
			else
			{
				// Releasing the press returns to the normal sprite, even if the pointer is still
				// over the button.
				target.spriteName = normalSprite;
			}
		}
		
	}
}
