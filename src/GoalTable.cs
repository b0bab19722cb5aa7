/*
 * Keeps a grid whose child count matches CellCount. SetCellCount stores the count and rebuilds
 * through Reset, which adds or removes cells at the end. When anything changed, it asks a
 * ColliderController found in the parents to collect again. Each new cell's slot is computed from
 * the current child count, so cells fill row by row or column by column.
 */
using UnityEngine;

/// <summary>
/// 根据容量来生成表格的元素cell
/// 这些cell之间不存在滚动列表关系
/// </summary>
public class GoalTable : MonoBehaviour
{

	
	/// <summary>
	/// table的摆列模型
	/// </summary>
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	/// <summary>
	/// 单元格预设
	/// </summary>
	public GameObject CellObject;
	
	/// <summary>
	/// 列最大数量
	/// </summary>
	public int MaxColumns;
	
	/// <summary>
	/// 行最大数量
	/// </summary>
	public int MaxRows;
	
	public int CellSizeX;
	
	public int CellSizeY;
	
	public int CellCount;
	
	public Arrangement CellArrangement;

	/// <summary>
	/// 索引
	/// </summary>
	public int Index { get; set; }
	
	
	/// <summary>
	/// 设定cell个数
	/// </summary>
	public void SetCellCount (int count)
	{
		this.CellCount = count;
		this.Reset ();
	}
	
	/// <summary>
	/// 容量
	/// </summary>
	public int MaxCellCount {
		get {
			// CreateCells does not use this capacity; it follows the requested count alone.
			return MaxColumns * MaxRows;
		}
	}
	
	/// <summary>
	/// 读取cell
	/// </summary>
	public GoalItem GetCell (int index)
	{
		// Returns null outside the current child range, so indexes follow the last count set.
		if (index >= 0 && index < transform.GetChildCount ())
			return transform.GetChild (index).GetComponent<GoalItem> ();
		
		return null;
	}
	
	public void Reset ()
	{
		CreateCells (CellCount);
	}
	
	/// <summary>
	/// 根据数量来创建cell
	/// </summary>
	/// <param name="count">数量</param>
	private void CreateCells (int count)
	{
		bool changed = false;
		
		while (transform.childCount < count) {
			changed = true;
			AddCell ();
		}
		
		while (count < transform.childCount) {
			changed = true;
			RemoveCell ();
		}
		
		if (changed) {
			var controller = NGUITools.FindInParents<ColliderController> (gameObject);

			if (controller){
				controller.Collect ();
			}
		}
	}
	
	/// <summary>
	/// 删除一个cell
	/// </summary>
	private void RemoveCell ()
	{
		var go = transform.GetChild (transform.childCount - 1).gameObject;		
		GameObject.DestroyImmediate (go);
	}
	
	/// <summary>
	/// 添加一个cell
	/// </summary>
	private void AddCell ()
	{
		
		int tmpIndexX;
		int tmpIndexY;
		
		if (this.CellArrangement == GoalTable.Arrangement.Horizontal) {  //例如按照x轴来摆列cell
			tmpIndexY = transform.childCount / this.MaxColumns;
			// Horizontal fill: with MaxColumns 4, the sixth cell (childCount 5) gets row 1, column
			// 1.
			tmpIndexX = transform.childCount - tmpIndexY*this.MaxColumns;
		} else {
			tmpIndexX = transform.childCount / this.MaxRows;
			// Vertical fill wraps by MaxRows: with MaxRows 3, childCount 5 gives column 1, row 2.
			tmpIndexY = transform.childCount - tmpIndexX*this.MaxRows;
		}
		
		GameObject go = GameObject.Instantiate (CellObject) as GameObject;
		go.transform.parent = transform;
				
		Vector3 pos = go.transform.localPosition;
		pos.x = tmpIndexX * CellSizeX;
		// Rows go downward, so y is negated: row 1 with CellSizeY 80 sits at -80.
		pos.y = -1 * tmpIndexY * CellSizeY;
		pos.z = 0;

		go.transform.localPosition = pos;
		
		// Setting transform.parent keeps world scale, so local scale is reset to one to inherit
		// the grid's scale.
		go.transform.localScale = Vector3.one;
	}
}
