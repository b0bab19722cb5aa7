/*
 * Shows one attribute row: its labels, and a slider that RefreshSlider fills to current/max,
 * capped at full once current reaches max.
 */
using UnityEngine;

public class PropertyCell : MonoBehaviour {
	public UILabel	currentLabel;
	public UILabel 	dynamicLabel;
	public UILabel 	maxLabel;
	public UISlider slider;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	public void RefreshSlider(float current,float max)
	{
		// When max is 0 and current is 0, the comparison fails and the slider is set to 1, so no
		// division takes place.
		if(current < max)
		{
			slider.sliderValue = current/max;
		}
		else
		{
			slider.sliderValue = 1;
		}
	}
}
