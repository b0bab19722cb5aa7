using System;
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;

/// <summary>
/// Territory bid box of the world map: shows the bid to beat on the chosen map and sends the
/// guild's bid; WorldmapModule closes it when the bid is accepted.
/// </summary>
public class CompeteBiddingBox : MonoBehaviour
{
    public UILabel BidLabel;
    public UIInput CountInput;
    private PVPMapInfo _info;

    public void InitialBox(PVPMapInfo info)
    {
        _info = info;
        BidLabel.text = Math.Max((int)info.MapData.m_dwBid, info.BaseData.baseBid).ToString();
        ResetBox();
    }

    public void ResetBox()
    {
        CountInput.text = string.Empty;
    }

    void OnOK()
    {
        int count;
        if (!int.TryParse(CountInput.text, out count) || count <= 0)
        {
            UIMsgCenter.Notify(Localization.GetString("armygroup_bidding_empty"), false);
            return;
        }
        Module<WorldmapModule>.Instance.SendBidInfo(_info.MapData.m_dwMapID, count);
    }

    void OnCancel()
    {
        gameObject.SetActiveRecursively(false);
    }
}
