using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CProto;


/// <summary>
/// Puts unmet requirements before met ones. Only s1 is read, so the order among rows with the same
/// status is not fixed.
/// </summary>
internal class SortRankItem : IComparer<ArmyRankExamItem>
{
    public int Compare(ArmyRankExamItem s1, ArmyRankExamItem s2)
    {
        if (s1.m_nCurrentCount < s1.m_nNeedCount)
            return -1;
        else
            return 1;
    }
}
