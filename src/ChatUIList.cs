/*
 * Makes the rows match a message list. Rows are added or destroyed at the end until the child
 * count equals the message count; then row i is placed RowHeight times i below the top and shows
 * message i.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.ChatModule;

/// <summary>
/// The chat window's message list: one ChatTextItem row a message, oldest on top.
/// </summary>
public class ChatUIList : MonoBehaviour
{
    public GameObject ChatTextItem;
    public float RowHeight = 30f;

    public void InitialList(List<ChatMessage> list)
    {
        while (transform.childCount < list.Count)
            NGUITools.AddChild(gameObject, ChatTextItem);
        // DestroyImmediate lowers childCount at once; Destroy would defer the removal, and this
        // loop would never end.
        while (list.Count < transform.childCount)
            DestroyImmediate(transform.GetChild(transform.childCount - 1).gameObject);

        for (int i = 0; i < list.Count; i++)
        {
            Transform row = transform.GetChild(i);
            // With the default height of 30, row 3 sits at y = -90.
            row.localPosition = new Vector3(0, -RowHeight * i, 0);
            ChatTextItem item = row.GetComponent<ChatTextItem>();
            if (item == null)
                item = row.gameObject.AddComponent<ChatTextItem>();
            item.ShowItem(list[i], null);
        }
    }
}
