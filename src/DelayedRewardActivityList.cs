/*
 * Sizes the delayed-reward list to the array length, with new rows stacked 175 units apart going
 * down. It then fills rows in order from the non-null records and resets the draggable panel's
 * scroll position.
 */
using CProto;

using UnityEngine;

public class DelayedRewardActivityList : MonoBehaviour 
{

    #region Public Field
    public GameObject ActItemObj;
    #endregion
    public void InitialList(ActivityRewardRecoveryInfo[] list)
    {
        // A null array leaves the current rows untouched.
        if (list == null)
        {
            return;
        }

        ResetRewardCount(list.Length);

        int index = 0;
        foreach (ActivityRewardRecoveryInfo info in list)
        {
            if (info == null)
            {
                continue;
            }

            // index moves only on non-null records, so they fill rows from the top; the trailing
            // rows counted for null entries keep their old content.
            DelayedRewardActivityItem item = transform.GetChild(index).GetComponent<DelayedRewardActivityItem>();
            item.Reset(info);

            index++;
        }
    }

    public void ResetRewardCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject t = NGUITools.AddChild(gameObject, ActItemObj);
            // The third row added is placed at y -350.
            t.transform.localPosition = new Vector3(0, -175 * (transform.childCount - 1), 0);
        }
        while (count < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            // DestroyImmediate lets childCount fall inside the loop so that it ends.
            DestroyImmediate(go);
        }
        UIDraggablePanel sp = GetComponent<UIDraggablePanel>();
        sp.ResetPosition();
    }
}
