/*
 * Builds the ranking list as one BabelRankTheme row per child. ResetListCount clones the
 * BabelRankTheme object or destroys surplus rows until the child count equals the array length,
 * then InitialList fills rows in order with a 1-based rank number.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using CProto;

public class BabelRankList : MonoBehaviour
{
    public GameObject BabelRankTheme;

    public void InitialList(TowerRank[] ranks)
    {
        ResetListCount(ranks.Length);
        int count = 0;
        foreach (TowerRank rank in ranks)
        {
            // A null entry is skipped without advancing count, so later entries move up a row and
            // take the next rank number.
            if (rank == null)
            {  continue; }
            BabelRankTheme theme = transform.GetChild(count).GetComponent<BabelRankTheme>();
            theme.ResetItem(rank, count+1);
            ++count;
        }
    }

    void ResetListCount(int count)
    {
        while (transform.childCount < count)
        {
            GameObject go = NGUITools.AddChild(gameObject, this.BabelRankTheme);
            // Rows stack 70 units apart from y = 100: the first row lands at 100, the second at
            // 30, the third at -40.
            go.transform.localPosition = new Vector3(60, 100 - 70 * (transform.childCount - 1), 0f);
        }

        while (count < transform.childCount)
        {
            GameObject go = transform.GetChild(transform.childCount - 1).gameObject;
            GameObject.DestroyImmediate(go);
        }
    }
}
