/*
 * Sets the preload status label's text.
 */
using UnityEngine;


public class PreloadLabel : MonoBehaviour
{
	public UILabel MsgLabel;
	private void Start()
	{
	}
	
	private void Update()
	{
	}

	public void ShowState(string state)
	{
		MsgLabel.text = state;
	}

}
