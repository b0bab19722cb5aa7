/*
 * Keeps one PieceComItem row per DiamondType name under AssembleItemsTran. It adds or destroys
 * children until the counts match, then resets each row with its type in enum name order.
 */
using UnityEngine;

using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.InlayModule;

public class PieceComPanel : MonoBehaviour {
	public Transform AssembleItemsTran;
	public GameObject AssembleItemPrefab;
	// Use this for initialization
	void Start () {
	
	}

	public void RefreshView(){
        try
        {
            string[] names = System.Enum.GetNames(typeof(DiamondType));
            int typeCnt = names.Length;
            //tow loop to make to the same
            while (AssembleItemsTran.childCount < typeCnt)
            {
                GameObject assembleItem = NGUITools.AddChild(AssembleItemsTran.gameObject, AssembleItemPrefab);
                // Rows are stacked 73 units apart; childCount already includes the new row, hence
                // the minus one.
                assembleItem.transform.localPosition = new Vector3(0, -73 * (AssembleItemsTran.childCount - 1), 0);
            }
            while (typeCnt < AssembleItemsTran.childCount)
            {
                GameObject assembleItem = AssembleItemsTran.GetChild(AssembleItemsTran.childCount - 1).gameObject;
                // DestroyImmediate lowers childCount at once so the loop ends, while a deferred
                // Destroy would keep the child counted this frame.
                DestroyImmediate(assembleItem);
            }

            for (int i = 0; i < AssembleItemsTran.childCount; i++)
            {
                PieceComItem item = AssembleItemsTran.GetChild(i).GetComponent<PieceComItem>();
                item.Reset((DiamondType)(int)System.Enum.Parse(typeof(DiamondType), names[i]));
            }
        }
        catch (System.Exception e)
        {
            // Any exception, such as a child without PieceComItem, is logged and the refresh stops
            // partway.
            Debug.LogError("PieceComPanel RefreshView " + e.Message);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
}
