/*
 * Gives each cell slot a state by comparing the slot index with BibleType numeric values. A slot
 * is Open if its type is in the list, SoonOpen if it equals BibleUIView.Instance.NextType, and
 * NoOpen otherwise. For example, with datas {0, 2} and NextType 3, cells 0 and 2 are Open, cell 1
 * is NoOpen and cell 3 is SoonOpen.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Core;
using Assets.GameLogic.GameModules.BibleModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class BiblePanel : MonoBehaviour
{
    /// <summary>
    /// A serialized public array, so a length set in the inspector replaces the 16 given here.
    /// </summary>
    public BibleCell[] cells = new BibleCell[16];

    /// <summary>
    /// Cell初始化
    /// </summary>
    /// <param name="datas"></param>
    public void InitialCells(List<BibleType> datas)
    {
        for (int i = 0; i < cells.Length; i++)
        {
            bool finderCell = false;
            foreach (BibleType type in datas)
            {
                if ((int)type == i)
                {
                    cells[i].ResetCell(BibleUIView.BibleCellState.Open, type);
                    finderCell = true;
                    break;
                }
            }
            if (!finderCell)
            {
                // Relies on BibleUIView.Instance having been set in Awake.
                if ((int)BibleUIView.Instance.NextType == i)
                {
                    cells[i].ResetCell(BibleUIView.BibleCellState.SoonOpen, BibleUIView.Instance.NextType);
                }
                else
                {
                    cells[i].ResetCell(BibleUIView.BibleCellState.NoOpen, (BibleType)i);
                }
            }
        }
    }
}
