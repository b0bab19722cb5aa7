/*
 * Trumpet chat panel. Submit strips symbols from the input and sends a ChatMessage under the
 * player's name, then toggles the "TrumpetUI" block shut. If the text or the name is empty, a
 * notice is shown and the panel stays open. Close asks for confirmation, and YES toggles the
 * block. Each time the panel is enabled, the input is selected on the first Update.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.Core;


public class TrumpetUI : MonoBehaviour
{	
	public ChatUIInput input;
	bool _first = true;
	
	public void OnSubmit()
	{
		string post = NGUITools.StripSymbols(input.text);
		Player master = Module<CharacterManager>.Instance.MasterPlayer();		
		string master_name = master.Name;
		if (!string.IsNullOrEmpty(post) && !string.IsNullOrEmpty(master_name))
		{
			ChatMessage message = new ChatMessage(10, 1, master_name, post);
			Module<ChatManager>.Instance.SendMessage(message);
			MainUI.Instance.ToggleUIBlock("TrumpetUI");
		}
		else
		{
			UIMsgCenter.Notify(Localization.GetString("chat_empty"),false);
		}
	}
	
	void OnMsgBoxResult(UIMsgBox.Result result)
	{
        switch (result.ResultID)
        {			
            case UIMsgBox.ResultID.YES:
                MainUI.Instance.ToggleUIBlock("TrumpetUI");
                break;
        }		
	}
	
	void OnClose()
	{
		// The answer comes back through the OnMsgBoxResult delegate passed here.
		UIMsgCenter.MsgBox(Localization.GetString("chat_trumpet_close"), UIMsgBox.ButtonType.YESNO, OnMsgBoxResult);
	}
	
	void OnEnable()
	{
		_first = true;
	}
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// _first is re-armed in OnEnable, so selection happens once per enable, on the next frame.
		if (_first)
		{
			_first = false;
			input.selected = true;
		}		
	}
}
