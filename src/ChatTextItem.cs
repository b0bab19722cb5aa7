using UnityEngine;
using Assets.GameLogic.GameModules.ChatModule;

/// <summary>
/// One line of chat: the sender's name and the message text.
/// </summary>
public class ChatTextItem : MonoBehaviour
{
    public UILabel TextLabel;
    public ChatMessage Message { get; private set; }

    public void ShowItem(ChatMessage chat, GameObject eventReceiver)
    {
        Message = chat;
        if (TextLabel == null)
            TextLabel = GetComponentInChildren<UILabel>();
        TextLabel.text = string.IsNullOrEmpty(chat.name) ? chat.content : chat.name + ": " + chat.content;
    }
}
