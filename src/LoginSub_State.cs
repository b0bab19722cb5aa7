/*
 * Shows a status message whose trailing dots grow by one each real-time second, cycling through
 * none, one, two and three.
 */
using UnityEngine;

public class LoginSub_State : MonoBehaviour
{
	public UILabel MsgLabel;
	static string[] surfix = new string[]{string.Empty, ".", "..", "..."};
	string text;
	int _startScecond;
	void Update()
	{
		// For example, 5 seconds after ShowUI, 5 % 4 = 1, so one dot is appended.
		int second = (int)Time.realtimeSinceStartup - _startScecond;
		string msg = text + surfix[second%surfix.Length];
		MsgLabel.text = msg;
	}
	public void ShowUI(bool show)
	{
		if(gameObject.activeInHierarchy == show)
		{
			return;
		}
		gameObject.SetActiveRecursively(show);
		// Resetting the start second makes each display begin with no dots.
		_startScecond = (int)Time.realtimeSinceStartup;
	}
	public void ShowState(string state)
	{
		LoginUI.Instance.SetUIState(LoginUI.LoginUIState.ShowState);
		text = state;
	}
}
