/*
 * Shows one bidding row for a PVP map. It looks up the challenger and owner groups by ID for their
 * names, and fills in the map name, bid total and bid result. Any value it cannot fill shows "-".
 */
#region Using
using UnityEngine;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.Worldmap;
#endregion

public class BiddingItem : MonoBehaviour
{
    public UILabel Attack;

    public UILabel MapName;

    public UILabel Defend;

    public UILabel TotalMoney;

    public UILabel BattleResult;

    private PVPMapInfo _info;

    public void ResetItem(PVPMapInfo data)
    {
        _info = data;
        // A lookup gives null when the manager has no group with that ID. The matching label then
        // keeps "-".
        ArmyGroupInfo info = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGInfo((int)data.MapData.m_dwChallengeGangID);
        ArmyGroupInfo info2 = Assets.Core.Module<ArmyGroupManager>.Instance.GetAGInfo((int)data.MapData.m_dwOwnerGangID);
        // Every label is reset first, so a reused row never keeps text from an earlier map.
        Attack.text = "-";
        Defend.text = "-";
        MapName.text = "-";
        TotalMoney.text = "-";
        BattleResult.text = "-";
        if (data != null)
        {
            MapName.text = data.BaseData.name;
            TotalMoney.text = data.MapData.m_dwBid.ToString();
            BattleResult.text = data.BidResult.ToString();
        }
        if (info != null)
        {
            Attack.text = info.AGName;
        }
        if (info2 != null)
        {
            Defend.text = info2.AGName;
        }
    }

    private void Update()
    {
    }
}
