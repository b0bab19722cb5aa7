/*
 * Builds one grid of icon cell copies from a template and keeps their count, placement, visibility
 * and indices in step. Reset chooses how many copies should exist: the full grid when empty slots
 * are shown, otherwise CellCount. CreateCells adds or removes copies to reach that number, and
 * Reset then sets each cell's visibility, flat index and drag mode. Any change in the child count
 * makes the nearest ColliderController above re-collect its colliders.
 */
using UnityEngine;

public class CellTable : MonoBehaviour
{
    public GameObject CellObject;
    public int MaxColumns;
    public int MaxRows;
    public int CellSizeX;
    public int CellSizeY;
    public int CellCount;
    public bool ShowEmptySlot;
    public Arrangement CellArrangement;

    public bool DirectDrag = true;

    public enum Arrangement
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>
    /// Page number set by CellPages; combined with MaxCellCount it turns a local cell position into
    /// a flat index.
    /// </summary>
    public int Index
    {
        get;
        set;
    }

    public void SetCellCount(int count)
    {
        CellCount = count;
        Reset();
    }

    public int MaxCellCount
    {
        get
        {
            return MaxColumns * MaxRows;
        }
    }

    public IconCell GetCell(int index)
    {
        if (index >= 0 && index < transform.GetChildCount())
        {
            return transform.GetChild(index).GetComponent<IconCell>();
        }
        return null;
    }

    public void Reset()
    {
        if (ShowEmptySlot)
        {
            CreateCells(MaxCellCount);

            // Cells past CellCount stay in place but hidden, so the grid keeps its full shape.
            for (int cellIndex = 0; cellIndex < MaxCellCount; cellIndex++)
            {
                IconCell cell = transform.GetChild(cellIndex).GetComponent<IconCell>();
                if (cell)
                {
                    cell.Show(cellIndex < CellCount);
                    // Cell 3 on page 2 of a 12-cell grid gets the flat index 2 * 12 + 3 = 27.
                    cell.Index = Index * MaxCellCount + cellIndex;
                    cell.DirectDrag = DirectDrag;
                }
            }
        }
        else
        {
            CreateCells(CellCount);

            for (int cellIndex = 0; cellIndex < CellCount; cellIndex++)
            {
                IconCell cell = transform.GetChild(cellIndex).GetComponent<IconCell>();
                if (cell)
                {
                    cell.Show(true);
                    cell.Index = Index * MaxCellCount + cellIndex;
                    cell.DirectDrag = DirectDrag;
                }
            }
        }
    }

    private void CreateCells(int count)
    {
        bool added = false;

        while (transform.childCount < count)
        {
            added = true;
            AddCell();
        }

        while (count < transform.childCount)
        {
            added = true;
            RemoveCell();
        }

        // Without this, colliders of new cells would be missing from the controller's list and
        // those of destroyed cells would stay in it.
        if (added)
        {
            ColliderController controller = NGUITools.FindInParents<ColliderController>(gameObject);
            if (controller)
            {
                controller.Collect();
            }
        }
    }

    private void RemoveCell()
    {
        GameObject obj = transform.GetChild(transform.childCount - 1).gameObject;
        DestroyImmediate(obj);
    }

    private void AddCell()
    {
        int column;
        int row;

        // The count is read before the copy is added, so it is the new cell's position. Horizontal
        // fills rows first: position 5 with 4 columns gives row 1, column 1. Vertical fills
        // columns first: position 5 with 3 rows gives column 1, row 2.
        if (CellArrangement == Arrangement.Horizontal)
        {
            row = transform.childCount / MaxColumns;
            column = transform.childCount - row * MaxColumns;
        }
        else
        {
            column = transform.childCount / MaxRows;
            row = transform.childCount - column * MaxRows;
        }
        GameObject cellObj = Instantiate(CellObject) as GameObject;
        cellObj.transform.parent = transform;

        Vector3 localPos = cellObj.transform.localPosition;
        localPos.x = column * CellSizeX;
        // Rows grow downward, hence the negative y.
        localPos.y = -1 * row * CellSizeY;
        localPos.z = 0;
        cellObj.transform.localPosition = localPos;
        // Reparenting through transform.parent keeps the world scale, so the template's local
        // scale is applied again.
        cellObj.transform.localScale = CellObject.transform.localScale;
    }
}
