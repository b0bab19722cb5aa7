/*
 * Splits a flat list of quest cells across pages cloned from a template, each page holding a
 * GoalTable. Reset derives the page count from CellCount and the template table's capacity, then
 * adds or removes pages to match. It also tells each page's table its cell count and index.
 * GetCell maps a flat index to a page and a position inside it.
 */
using UnityEngine;

public class GoalPages : MonoBehaviour
{
    // 一个示例，用于生成page
    public GameObject PageObject;
    // page横纵坐标偏移量，应与box大小对应
    public int PageWidth;
    // 对应items数量
    public int CellCount;

    // 示意page里面的goalTable
    private GoalTable _pageTable;

    /// <summary>
    /// Table对象布阵：一行，或者一列
    /// </summary>
    public GoalTable.Arrangement PageArrangement;

    /// <summary>
    /// 根据count个items，生成page
    /// </summary>
    /// <param name="count"></param>
    public void SetCellCount(int count)
    {
        // Both branches rebuild, so an unchanged count still refreshes every page.
        if (count != CellCount)
        {
            CellCount = count;
            Reset();
        }
        else
        {
            Reset();
        }
    }

    /// <summary>
    /// 根据当前page数量，返回最大可容纳的items数量
    /// </summary>
    public int MaxCellCount()
    {
        // This is the capacity of the pages that exist now, not of CellCount.
        return transform.childCount * _pageTable.MaxCellCount;
    }

    /// <summary>
    /// 获取场景中具体某个item对象，根据items的绝对下标
    /// </summary>
    public GoalItem GetCell(int index)
    {
        if (index >= 0 && index < MaxCellCount())
        {
            // With 4 cells per page, index 9 maps to page 2, cell 1.
            int page = index / _pageTable.MaxCellCount;
            GoalTable GoalTable = GetPage(page);
            if (GoalTable)
            {
                return GoalTable.GetCell(index - page * _pageTable.MaxCellCount);
            }
        }
        return null;
    }

    /// <summary>
    /// 获取场景中具体某个Table对象，根据page下标
    /// </summary>
    public GoalTable GetPage(int index)
    {
        if (index >= 0 && index < transform.GetChildCount())
        {
            Transform t = transform.GetChild(index);
            if (t)
            {
                // Each page needs a child named Table that holds its GoalTable.
                Transform pe = t.Find("Table");
                if (pe) return pe.GetComponent<GoalTable>();
            }
        }
        return null;
    }

    void Start()
    {
        if (PageObject)
        {
            _pageTable = PageObject.transform.GetComponentInChildren<GoalTable>();
        }
    }

    // Add a new page - using a cloned game object
    void AddPage()
    {
        // After parenting, the new page's index is childCount − 1, and pages are spaced PageWidth
        // apart along the arrangement's axis (downward for vertical). For example, the third page
        // sits at 2 × PageWidth.
        GameObject go = Instantiate(PageObject) as GameObject;
        go.transform.parent = transform;

        Vector3 pos = go.transform.localPosition;

        if (PageArrangement == GoalTable.Arrangement.Horizontal)
        {
            pos.x = (transform.GetChildCount() - 1) * PageWidth;
            pos.y = 0f;
        }
        else
        {
            pos.y = -(transform.GetChildCount() - 1) * PageWidth;
            pos.x = 0f;
        }
        pos.z = 2.0f;
        go.transform.localPosition = pos;
        go.transform.localScale = Vector3.one;
    }

    // Remove a page - destroy the last game object
    void RemovePage()
    {
        GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
        // DestroyImmediate lowers childCount at once, which the removal loop in Reset depends on
        // to stop.
        DestroyImmediate(go);
    }

    // 当前page数量
    public int PageCount { get { return transform.childCount; } }

    public void Reset()
    {
        if (PageObject == null)
            return;

        if (_pageTable == null)
        {
            // Reset can run before Start, so the template table is also looked up here. Without
            // one, nothing is built.
            _pageTable = PageObject.transform.GetComponentInChildren<GoalTable>();

            if (_pageTable == null)
                return;
        }

        // Example: 10 cells at 4 per page give 3 pages, and the last holds 10 − 8 = 2. Zero cells
        // still keep one page, which gets 0 cells.
        int pageCount = Mathf.CeilToInt((float)CellCount / _pageTable.MaxCellCount);
        if (pageCount <= 1) pageCount = 1;
        while (transform.childCount < pageCount)
            AddPage();
        while (pageCount < transform.childCount)
            RemovePage();

        for (int i = 0; i < pageCount; i++)
        {
            GoalTable pageTable = GetPage(i);
            if (i == pageCount - 1)
            {
                pageTable.CellCount = CellCount - (i * _pageTable.MaxCellCount);
            }
            else
            {
                pageTable.CellCount = _pageTable.MaxCellCount;
            }
            pageTable.Index = i;
            pageTable.Reset();
        }
    }
}
