/*
 * Keeps one row per player. Rows are added or removed at the end until they match the list, then
 * row i is placed 50 units per row down and filled with player i.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.GameLogic.GameModules.RelationshipModule;

/// <summary>
/// The friends panel's player list: one RelationshipItem row a player, pooled under this transform.
/// </summary>
public class RelationshipList : MonoBehaviour
{
    public GameObject RelationshipItem;

    public void InitialList(List<PlayerInfoFriend> list, bool resetPosition)
    {
        while (transform.childCount < list.Count)
            NGUITools.AddChild(gameObject, RelationshipItem);
        // DestroyImmediate lowers childCount at once, which this loop needs to end.
        while (list.Count < transform.childCount)
            DestroyImmediate(transform.GetChild(transform.childCount - 1).gameObject);

        for (int i = 0; i < list.Count; i++)
        {
            Transform row = transform.GetChild(i);
            row.localPosition = new Vector3(0, -50 * i, 0);
            // No component is added here, so every row from the prefab must already carry
            // RelationshipItem.
            row.GetComponent<RelationshipItem>().ResetItem(list[i]);
        }
        // Puts the list's own transform back at its local origin.
        if (resetPosition)
            transform.localPosition = Vector3.zero;
    }
}
