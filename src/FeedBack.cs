/*
 * Greets the master player by name and sends whatever the player types as a feedback chat message
 * through ChatManager. Start caches the player name in _name, which both the greeting and
 * OnFeedBack rely on. OnFeedBack refuses empty text or a missing name and shows a notice instead.
 * Update and mIgnoreNextEnter work together so the Return key-up that follows a submit does not
 * reselect the input, while a later Return focuses it again.
 */
using UnityEngine;
using Assets.GameLogic;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ChatModule;

public class FeedBack : MonoBehaviour {
	public UISprite Icon;
	public UILabel Hint;
	public ChatUIInput input;
	/// <summary>
	/// Set after every submit attempt, successful or not; the next Return key-up clears it without
	/// selecting the input.
	/// </summary>
	private bool mIgnoreNextEnter;
	private string _name;
	private void Start()
    {
        Player player = CharacterManager.Instance.MasterPlayer();
        _name = player.Name;
        Reset(CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID), _name);
    }

    public void Reset(string icon, string name)
    {
        Icon.spriteName = "head0015";
        Hint.text = _name + "," + Localization.GetString("setting_welcome");
    }

    public void CloseFeedBack()
    {
        MainUI.Instance.ToggleUIBlock("Setting");
    }

    public void OnFeedBack()
    {
        // Symbols are stripped before the empty check, so input that strips down to nothing is
        // rejected like empty input.
        string chatString = NGUITools.StripSymbols(input.text);
        if (!(string.IsNullOrEmpty(chatString) || string.IsNullOrEmpty(_name)))
        {
            ChatMessage message = new ChatMessage((int)ChatMessage.MessageType.Feedback, (int)ChatMessage.ChannelType.Announce, _name, chatString, 0, null);
            ChatManager.Instance.SendMessage(message);
            input.text = string.Empty;
            input.selected = false;
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
        }

       mIgnoreNextEnter = true;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return))
        {
            // Focus is given only when no submit just happened and the field is not already
            // selected.
            if (!mIgnoreNextEnter && !input.selected)
            {
                input.selected = true;
            }
            mIgnoreNextEnter = false;
        }
    }
}
