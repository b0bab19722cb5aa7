/*
 * Fills a page of up to four mall item views from an array, hiding every view first and then
 * showing and resetting one view per non-null item.
 */
using UnityEngine;
using CProto;

public class MallPanel : MonoBehaviour
{
    public int Index;

    public MallShowItem[] ShowItems = new MallShowItem[4];

    public void RefreshPanel(MallItem[] items)
    {
        for(int i = 0; i < ShowItems.Length; i ++)
        {
            ShowItems[i].gameObject.SetActiveRecursively(false);
        }

        // Each item index is used directly on ShowItems, so items must not be longer than
        // ShowItems.
        for(int i = 0; i < items.Length; i ++)
        {
            if (items[i] != null)
            {
                ShowItems[i].gameObject.SetActiveRecursively(true);
                ShowItems[i].Reset(items[i]);
            }
            else
            {
                ShowItems[i].gameObject.SetActiveRecursively(false);
            }
        }

        for(int i = items.Length; i < 4; i ++)
        {
            ShowItems[i].gameObject.SetActiveRecursively(false);
        }
    }

}
