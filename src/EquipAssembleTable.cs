/*
 * Lays out up to six material cells for an assembly recipe and decides where the teaching prompt
 * points. RefreshCell loads the recipe for the drawing's ID and refreshes each cell. Each cell
 * counts the player's stock, adds the gold price of any item shortfall to
 * EquipAssembleView.ConsumeGold, and clears the view's isOK flag when stock is short. Because
 * those two view values are only accumulated or cleared here, the view must reset them before
 * calling RefreshCell, as ShowPanel does.
 */
using UnityEngine;

using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.EquipModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class EquipAssembleTable : MonoBehaviour
{
    #region private fiels

    /// <summary>
    /// Number of material slots; Cells needs this many entries, indexed 0 to 5.
    /// </summary>
    private const int CellCountMax = 6;
    #endregion
    #region properties
    public EquipAssembleCell[] Cells = new EquipAssembleCell[CellCountMax];
    private string _preCellName = "IconCell";
    private EquipAssembleData _assembleData;
    /// <summary>
    /// Lowest cell index with an item shortfall, or CellCountMax while none has been found.
    /// </summary>
    private int _teachIndex = CellCountMax;

    #endregion

    #region public method
    public GameObject AssembleBtn;
    void Start()
    {

    } 
    
    /// <summary>
    /// The prompt branch runs after all six cells, so isOK reflects every material.
    /// </summary>
    public void RefreshCell(ItemObj item)
    {
        // Reset before the cells run, since RefreshAssembleCell only ever lowers it.
        _teachIndex = CellCountMax;
        _assembleData = EquipManager.Instance.GetAssembleData(item.Data.ID);
        if (_assembleData.preID == 0)//表示没有以前配置的装备
        {
            for (int i = 0; i < CellCountMax; i++)
            {
                RefreshAssembleCell(i, true);
            }
        }
        else
        {
            for (int i = 0; i < CellCountMax; i++)
            {
                RefreshAssembleCell(i, false);
            }
        }
        TeachingManager teaching = TeachingManager.Instance;
        if (EquipAssembleView.Instance.isOK)//材料足够
        {
            if (teaching.Prompt == PromptType._assemble)
            {
                TeachingManager.Instance.showHorizonPrompt(AssembleBtn, 170, showMode._right);
                teaching.setHorizonText(Localization.GetString("teach_assemble_assemble"));
            }
        }
        else
        {
            if (teaching.Prompt == PromptType._assemble)
            {
                // Points the prompt at the first cell whose item stock fell short.
                TeachingManager.Instance.showHorizonPrompt(Cells[_teachIndex].gameObject, 130, showMode._right);
                teaching.setHorizonText(Localization.GetString("teach_assemble_load"));
            }
        }
    }

    #endregion
    #region private method

    /// <summary>
    /// Cell componentID shows recipe material componentID + 1; for example, cell 0 shows material 1
    /// with its count and map ID. An ID of 0 means the slot is empty, and the cell is reset with no
    /// object and map -1.
    /// </summary>
    private void RefreshAssembleCell(int componentID, bool noPre)
    {
        int i = 0;
        i = componentID + 1;
        short id = 0;
        int cnt = 0;
        int mapID = 0;
        switch (i)
        {
            case 0:
                id = (short)_assembleData.preID;
                cnt = 1;
                break;
            case 1:
                id = (short)_assembleData.material1ID; 
                cnt = _assembleData.material1Count;
                mapID = _assembleData.material1MapID;
                break;
            case 2:
                id = (short)_assembleData.material2ID;
                cnt = _assembleData.material2Count;
                mapID = _assembleData.material2MapID;
                break;
            case 3:
                id = (short)_assembleData.material3ID;
                cnt = _assembleData.material3Count;
                mapID = _assembleData.material3MapID; 
                break;
            case 4:
                id = (short)_assembleData.material4ID; 
                cnt = _assembleData.material4Count;
                mapID = _assembleData.material4MapID;
                break;
            case 5:
                id = (short)_assembleData.material5ID; 
                cnt = _assembleData.material5Count;
                mapID = _assembleData.material5MapID;
                break;
            case 6:
                id = (short)_assembleData.material6ID; 
                cnt = _assembleData.material6Count; 
                mapID = _assembleData.material6MapID;
                break;
            default:
                break;
        }

        if (id != 0)//指定component有需求装备材料
        {
            //检测包裹中的数据材料
            PackObject packObj;
            if (EquipManager.Instance.CurrentOpenType == EquipAssembleView.OpenType.wearEquip && i == 0)
            {
                packObj = EquipManager.Instance.Equip;
            }
            else
            {
                packObj = PackObjManager.Instance.CreatePackObj(id, (byte)PackPosType.PPT_NONE);
            }
            int needCnt = cnt;
            // Stock available: 1 for an equip, the summed bag count for an item.
            int storeCount = CheckBagAndStore(packObj);
            if (packObj is ItemObj)
            {
                ItemObj item = packObj as ItemObj;
                // Example: need 5 and own 2 gives a shortfall of 3, whose gold price is added to
                // the view's running total.
                int goldCnt = needCnt - storeCount;
                if (goldCnt > 0)
                {
                    EquipAssembleView tmp = EquipAssembleView.Instance;
                    if (tmp != null)
                    {
                        tmp.ConsumeGold = EquipAssembleView.Instance.ConsumeGold + EquipManager.Instance.GetGoldConsume(item, goldCnt);
                    }
                    // Cells are refreshed in ascending order, so the index of the first short cell
                    // is the one kept.
                    if (_teachIndex < componentID)
                    {
                        _teachIndex = _teachIndex;
                    }
                    else
                    {
                        _teachIndex = componentID;
                    }
                    
                }
            }
            JudgeAssembleCondition(needCnt, storeCount);
            Cells[componentID].Reset(packObj, needCnt, storeCount,mapID);
            Cells[componentID].Select(false);
        }
        else
        {
            Cells[componentID].Reset(null, 0, 0, -1);
            Cells[componentID].Select(false);
        }
    }

 

    /// <summary>
    /// Only ever clears the flag; a later material with enough stock does not restore it.
    /// </summary>
    private void JudgeAssembleCondition(int need, int own)
    {
        if (need > own)
        {
            EquipAssembleView.Instance.isOK = false;
        }
    }

    //初始化数据检查
    private void InitialCells()
    {
        // Replaces the array with components found on scene objects named IconCell1 to IconCell6;
        // each of those objects must exist.
        Cells = new EquipAssembleCell[CellCountMax];
        for (int i = 0; i < CellCountMax; i++)
        {
            int temp = i + 1;
            string cellName = _preCellName + temp.ToString();
            var obj = GameObject.Find(cellName);
            EquipAssembleCell cell = obj.GetComponent<EquipAssembleCell>();
            Cells[i] = cell;
        }
    }

    /// <summary>
    /// 计算出总和
    /// </summary>
    private int CheckBagAndStore(PackObject objt)
    {
        // Sums Count over every bag slot holding the same data ID, e.g. stacks of 3 and 4 give 7.
        // An equip counts as 1 without looking at the bag, and any other object gives 0.
        int count = 0;
        //装备
        PackObjContainer container = ItemBag.Instance.Container;
        if (objt is EquipObj)
        {
            count = 1;
        }
        else if (objt is ItemObj && container.Objects.Length > 0)
        {
            for (int i = 0; i < container.Objects.Length; i++)
            {
                if (container.Objects[i] != null && container.Objects[i].Data.ID == objt.Data.ID)
                {
                    ItemObj item = container.Objects[i] as ItemObj;
                    count = count + item.Count;
                }
            }
        }
        return count;
    }
    #endregion
}
