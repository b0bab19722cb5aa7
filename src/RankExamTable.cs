/*
 * Lays out the exam requirement rows in pages of three. SetItems sizes the grid to the page count
 * through ResetListCount, which also gathers each page's three ExamItem slots into items in page
 * order. The sorted requirements then fill the slots, and leftover slots are cleared.
 */
using UnityEngine;
using CProto;
using System.Collections.Generic;


public class RankExamTable : MonoBehaviour 
{
    public GameObject examPrefab;
    public UIGrid uiGrid;
    public ScrollPageController PageController;
    public List<ExamItem> items = new List<ExamItem>();
    // Use this for initialization
	void Start () 
    {
	}
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// DestroyImmediate lowers childCount at once, which the removal loop relies on to end. New
    /// pages sit 336 units apart, so the third child goes to y -672.
    /// </summary>
    void ResetListCount(int count)
    {
        while (uiGrid.transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(uiGrid.gameObject, examPrefab);
            go.transform.localPosition = new Vector3(0f, -336 * (uiGrid.gameObject.transform.childCount -1), 0f) ;
        }

        while (count < uiGrid.gameObject.transform.childCount)
        {
            GameObject go = uiGrid.gameObject.transform.GetChild(uiGrid.gameObject.transform.childCount - 1).gameObject;
            DestroyImmediate(go);
        }
        items.Clear();
        for (int i = 0; i < count; ++i)
        {
            GameObject go = uiGrid.gameObject.transform.GetChild(i).gameObject;
            if (go != null)
            {
                ItemGrp grp = go.GetComponent<ItemGrp>();
                if(grp!=null)
                {
                    items.Add(grp.items[0]);
                    items.Add(grp.items[1]);
                    items.Add(grp.items[2]);
                }
            }
        }
    }
    
    public void SetItems(CMD_ARMYRANK_EXAMBODYSC examInfo)
    {
        if (examInfo == null)
        {
            return;
        }
        // The page count is the item count divided by three, rounded up: 7 items give 3 pages and
        // 6 items give 2.
        int page = examInfo.items_arraylen / 3 +1;
        if (examInfo.items_arraylen % 3 == 0)
        {
            page--;
        }
        ResetListCount(page);
        PageController.ResetPageCount(page);
        PageController.PageContainer.SetCurrentSel(0);
        List<ArmyRankExamItem> itemList=new List<ArmyRankExamItem>();
        for (int i = 1; i < examInfo.items_arraylen; i++)
        {
            itemList.Add(examInfo.items[i]);
        }
        // Unmet requirements are sorted ahead of met ones.
        itemList.Sort(new SortRankItem());
        for (int i = 0; i < items.Count; ++i)
        {
            if (i < itemList.Count)
            {
                items[i].SetData(itemList[i]);
            }
            else
            {
                items[i].Clear();
            }
        }
    }
}
