/*
 * Draws one page of five floor cells, where each cell stands for a block of five towers, so a page
 * spans 25 towers. RefreshPanel keeps the info, numbers the cells from the page Index, sets each
 * cell's reward flag from GemReward bits, then marks cells as passed, current or ahead by where
 * info.TowerIndex falls. Pages before the current one show all cells passed, pages after it show
 * none passed.
 */
using UnityEngine;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BabelModule;
using CProto;

public class BabelFloorPanel : MonoBehaviour
{
    public int Index;
	private static int BabelCount = 20;
    private BabelInfo _info;
    public BabelFloorCell[] Cells = new BabelFloorCell[5];
	// Use this for initialization
	void Start()
	{
	}

    public void RefreshPanel(BabelInfo info)
    {
        // A null info returns at once, leaving every cell as it was.
        if (info == null)
        {
            return;
        }
        _info = info;
        InitialIndex();
        CheckReward(info);
        CheckCurrentFloor(info.TowerIndex);
    }

    void InitialIndex()
    {
        for (int i = 0; i < Cells.Length; ++i)
        {
            // Cell values run on across pages: page 1, cell 2 gets 5 * 1 + 2 + 1 = 8, the block
            // that holds towers 36 to 40.
            Cells[i].TowerIndex = 5 * Index + i + 1;
        }
    }
    void CheckCurrentTower(int towerIndex)
    {
        // Finds the cell within this page: tower 37 gives 36 % 25 = 11, and 11 / 5 = 2, the third
        // cell.
        int index = (towerIndex - 1) % 25;
        int number = index / 5;
        for (int i = 0; i < 5; ++i)
        {
            if (i == number)
            {
                // On the current cell a MonsterIndex of -1 marks it passed as well as current; any
                // other value leaves it current but not passed.
                if (_info.MonsterIndex == -1)
                {
                    Cells[i].IsPass = true;
                    Cells[i].IsCurrent = true;
                    Cells[i].ResetCell(_info);
                }
                else
                {
                    Cells[i].IsPass = false;
                    Cells[i].IsCurrent = true;
                    Cells[i].ResetCell(_info);
                }
            }
            else if(i < number)
            {
                Cells[i].IsPass = true;
                Cells[i].IsCurrent = false;
                Cells[i].ResetCell(_info);
            }
            else if( i > number)
            {
                Cells[i].IsPass = false;
                Cells[i].IsCurrent = false;
                Cells[i].ResetCell(_info);
            }
        }
    }

    void CheckCurrentFloor(int towerIndex)
    {
        // Page that holds the tower, counted the same way as in BabelFloorList.InitialFirstPanel.
        int curNumber = (towerIndex - 1) / 25;
        if (curNumber == Index)
        {
            CheckCurrentTower(towerIndex);
        }
        else if(curNumber < Index)
        {
            RereshCells(false, false);
        }
        else if (curNumber > Index)
        {
            RereshCells(false, true);
        }
    }

    void CheckReward(BabelInfo info)
    {
        int cellIndex = 0;
        for (int i = Index * 5; i <  Index * 5 + 5; ++i)
        {
            // Bit i of GemReward flags a reward for the cell whose value is i + 1, so page 1 reads
            // bits 5 to 9 into cells 0 to 4.
            uint reward = (uint)info.GemReward >> i;
            reward = reward & 1;
            if (reward == 1)
            {
                Cells[cellIndex].IsReward = true;
            }
            else
            {
                Cells[cellIndex].IsReward = false;
            }
            ++cellIndex;
        }
    }

    void RereshCells(bool isCurrent, bool isPass)
    {
        for (int j = 0; j < Cells.Length; ++j)
        {
            // Every cell gets the same flags; ResetCell reads _info, so RefreshPanel stores it
            // before this runs.
            Cells[j].IsPass = isPass;
            Cells[j].IsCurrent = isCurrent;
            Cells[j].ResetCell(_info);
        }
    }
}
