/*
 * Keeps ItemCount copies of ItemPrefab as children in a grid filled row by row or column by
 * column. Reset adds or removes children at the end; AddItem places each new child by the current
 * child count, so existing children keep their positions.
 */
using UnityEngine;

/// <summary>
/// 按一定顺序排列item的表格
/// </summary>
public class UIItemGrid : MonoBehaviour {

    public enum Arrangement{
        Horizontal,
        Vertical,
    }

    public GameObject ItemPrefab ;

    public int MaxColumns;
    public int MaxRows;

    public int ItemSizeX ;
    public int ItemSizeY ;

    public int ItemCount;

    public Arrangement ItemArrangement;

    public void SetCount(int count)
    {
        ItemCount = count;
        Reset();
    }

    public int MaxCount
    {
        get
        {
            return MaxColumns * MaxRows ;
        }
    }
    
    public GameObject GetItem(int index)
    {
        // Returns null for an index outside the current children.
        if (index >= 0 && index < transform.GetChildCount())
        {
            return transform.GetChild(index).gameObject ;
        }
        return null ;
    }

    public void Reset()
    {
        while (transform.childCount < ItemCount)
        {
            AddItem();
        }

        while (ItemCount < transform.childCount)
        {
            RemoveItem();
        }
    }

    void RemoveItem()
    {
        GameObject go = transform.GetChild(transform.childCount-1).gameObject;
        // DestroyImmediate is needed so childCount drops inside Reset's loop.
        GameObject.DestroyImmediate(go);
    }

    void AddItem()
    {
        var column = 0;//第几列
        var row = 0;//第几行
        if (ItemArrangement == Arrangement.Horizontal)
        {
            // MaxColumns (or MaxRows for Vertical) must be non-zero. Example: Horizontal with 4
            // columns and 6 children gives row 1, column 2, at (2 * ItemSizeX, -ItemSizeY).
            row = transform.childCount / MaxColumns;
            column = transform.childCount - row * MaxColumns;
        }
        else
        {
            // Example: Vertical with 3 rows and 7 children gives column 2, row 1.
            column = transform.childCount / MaxRows;
            row = transform.childCount - column * MaxRows;
        }

        GameObject itemGo = NGUITools.AddChild(gameObject, ItemPrefab);
        var localPos = itemGo.transform.localPosition;
        localPos.x = column * ItemSizeX;
        localPos.y = -1 * row * ItemSizeY;
        localPos.z = 0f;
        itemGo.transform.localPosition = localPos;
        itemGo.transform.localScale = Vector3.one;
    }
}
