using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CProto;


/// <summary>
/// Puts unmet requirements before met ones. The order among rows with the same
/// status is not fixed.
/// </summary>
internal class SortRankItem : IComparer<ArmyRankExamItem>
{
    public int Compare(ArmyRankExamItem s1, ArmyRankExamItem s2)
    {
        bool unmet1 = s1.m_nCurrentCount < s1.m_nNeedCount;
        bool unmet2 = s2.m_nCurrentCount < s2.m_nNeedCount;
        if (unmet1 == unmet2)
            return 0;
        else if (unmet1)
            return -1;
        else
            return 1;
    }
}
