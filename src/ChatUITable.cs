/*
 * Mirrors the latest chat messages in a small strip of at most three text items. Start subscribes
 * InitialList to the chat manager's table refresh event and OnDestroy unsubscribes it. Each
 * refresh resizes the child list to the number of messages shown and fills it in order.
 * OpenChatWindow disables the strip's button collider while toggling the chat block, and ChatView
 * turns it back on when the window closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.ChatModule;
using Assets.Core;

public class ChatUITable : MonoBehaviour
{
    /// <summary>
    /// Label scale that ChatView restores on its popup label.
    /// </summary>
    public const int size = 27;
    public GameObject ChatTextItem;
    public GameObject btn;

    public static ChatUITable Instance;
    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start () 
    {
        Module<ChatManager>.Instance.refreshChatTableEventHandler += InitialList;
	}

   
	
    public void OnDestroy()
    { 
        Module<ChatManager>.Instance.refreshChatTableEventHandler -= InitialList;
    }

    public void InitialList(List<ChatMessage> list)
    {
        int count = list.Count;
        ChatMessage[] source = null;
        // Fewer than three messages are shown in full; otherwise only the last three, e.g. 10
        // messages copy entries 7 to 9.
        if (count < 3)
        {
            ResetTextItemCount(count);
            source = new ChatMessage[count];
            list.CopyTo(0, source, 0, count);
        }
        else
        {
            ResetTextItemCount(3);
            source = new ChatMessage[3];
            list.CopyTo(count - 3, source, 0, 3);
        }

        int index = 0;
        foreach (var chat in source)
        {
            if (chat != null)
            {
                ChatTextItem item = transform.GetChild(index).GetComponent<ChatTextItem>();
                item.ShowItem(chat, null);
                // The child index advances only for non-null messages.
                index++;
            }
        }
    }
    private void ResetTextItemCount(int count)
    {
        while (transform.childCount < count)
        {
            var obj = NGUITools.AddChild(gameObject, ChatTextItem);
            // AddChild has already parented the item, so the first item gets y = 30, the second 0
            // and the third -30.
            obj.transform.localPosition = new Vector3(-142, -30 * (transform.childCount - 1) + 30, 0);
        }

        while (count < transform.childCount)
        {
            GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
            DestroyImmediate(obj);
        }
    }

    public void OpenChatWindow()
    {
        BoxCollider collider = btn.GetComponent<BoxCollider>();
        collider.enabled = false;
        MainUI.Instance.ToggleUIBlock("ChatUI");
    }
}
