/*
 * Splits a flat list of icon cells across copies of a page template laid side by side. Reset does
 * the main work. It derives the page count from CellCount and the template table's per-page
 * capacity, and adds or removes page copies to match. It then gives each page its share of cells,
 * its page index, the empty-slot flag and the drag mode before rebuilding it. GetCell maps a flat
 * index to a page and a local index using the same capacity, so the template table must be cached
 * by Start or Reset first.
 */
using UnityEngine;

public class CellPages : MonoBehaviour {

    public GameObject PageObject;
    public int PageWidth;
    public int CellCount;
    public bool ShowEmptySlot;
    /// <summary>
    /// Table inside the template, not inside any copy; only its MaxCellCount is read, as the
    /// capacity of every page.
    /// </summary>
    private CellTable _pageTable;

    /// <summary>
    /// The pages are rebuilt whether or not the count changed, so passing the current count still
    /// refreshes them.
    /// </summary>
    public void SetCellCount(int count)
    {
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

    public int MaxCellCount()
    {
        // With empty slots shown, every page holds a full grid, so the addressable range is pages
        // times capacity rather than the real cell count.
        if (ShowEmptySlot)
        {
            return transform.childCount * _pageTable.MaxCellCount;
        }
        return CellCount;
    }

    public IconCell GetCell(int index)
    {
        if (index >= 0 && index < MaxCellCount())
        {
            // With 12 cells per page, flat index 27 gives page 2 and local index 27 - 24 = 3.
            int pageIndex = index / _pageTable.MaxCellCount;

            CellTable table = GetPage(pageIndex);

            if (table)
            {
                return table.GetCell(index - pageIndex * _pageTable.MaxCellCount);
            }
        }

        return null;
    }

    public CellTable GetPage(int index)
    {
        // Each page needs a child named "Table" carrying the CellTable; null is returned for
        // out-of-range indices or pages without one.
        if (index >= 0 && index < transform.GetChildCount())
        {
            Transform child = transform.GetChild(index);
            if (child)
            {
                Transform tableTran = child.Find("Table");
                if (tableTran)
                {
                    return tableTran.GetComponent<CellTable>();
                }
            }
        }

        return null;
    }

	// Use this for initialization
	void Start () {
        if(PageObject)
        {
            _pageTable = PageObject.transform.GetComponentInChildren<CellTable>();
        }
	}

    private void AddPage()
    {
        GameObject pageObj = Instantiate(PageObject) as GameObject;
        pageObj.transform.parent = transform;

        Vector3 localPos = pageObj.transform.localPosition;
        // The copy is already parented, so childCount includes it: the first page sits at x = 0,
        // the second at PageWidth, and so on.
        localPos.x = (transform.GetChildCount() - 1) * PageWidth;
        localPos.y = 0;
        localPos.z = 2;
        pageObj.transform.localPosition = localPos;
        pageObj.transform.localScale = Vector3.one;        
    }

    private void RemovePage()
    {
        GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
        // DestroyImmediate lowers childCount at once, which the removal loop in Reset needs in
        // order to end.
        DestroyImmediate(obj);
    }

    public int PageCount
    {
        get
        {
            return transform.childCount;
        }
    }

    public void Reset()
    {
        if (PageObject == null)
        {
            return;
        }

        // Start may not have run yet, so the template table is looked up here too; without it no
        // capacity is known and nothing is built.
        if (_pageTable == null)
        {
            _pageTable = PageObject.transform.GetComponentInChildren<CellTable>();
            if (_pageTable == null)
            {
                return;
            }
        }

        bool direct = false;

        int pageCount = Mathf.CeilToInt((float)CellCount / (float)_pageTable.MaxCellCount);

        // Zero cells still keep one page, which gets a count of 0; DirectDrag is set only when
        // there is a single page.
        if (pageCount <= 1)
        {
            pageCount = 1;
            direct = true;
        }

        while (transform.childCount < pageCount)
        {
            AddPage();
        }

        while (pageCount < transform.childCount)
        {
            RemovePage();
        }

        for (int tableIndex = 0; tableIndex < pageCount; tableIndex++)
        {
            CellTable table = GetPage(tableIndex);
            if (tableIndex == pageCount - 1)
            {
                // The last page takes the remainder: 27 cells on 12-cell pages leave 27 - 24 = 3
                // for page 2.
                table.CellCount = CellCount - tableIndex * _pageTable.MaxCellCount;
            }
            else
            {
                table.CellCount = _pageTable.MaxCellCount;
            }
            table.Index = tableIndex;
            table.ShowEmptySlot = ShowEmptySlot;
            table.DirectDrag = direct;
            table.Reset();
        }
    }
}
