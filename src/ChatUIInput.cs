using UnityEngine;

/// <summary>
/// The text field of the chat, feedback, gift-code and phone forms: an NGUI input whose text the
/// views read and clear.
/// </summary>
public class ChatUIInput : UIInput
{
}
