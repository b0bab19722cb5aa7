/*
 * Shows the crystal dungeon ranking: it subscribes to crystal info messages on Start and
 * unsubscribes on destroy. Each message refreshes five rank rows and the local player's own row.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;

public class PVPCrystalUIView : MonoBehaviour
{
    public UIAnchor anchor;
    public CrystalRankItem[] rankList;
    public CrystalRankItem selfRank;

    void Start()
    {
        anchor.uiCamera = UICamera.currentCamera;
        
        if (GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.RegisterMsg((int)Command.CMD_DUNGEON_CRYSTAL_INFOSC, OnCrystalInfo);
        }
    }

    void OnDestroy()
    {
        if (GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)Command.CMD_DUNGEON_CRYSTAL_INFOSC, OnCrystalInfo);
        }
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {

        }
    }

    void OnCrystalInfo(ref byte[] data, int msgLen)
    {
        CMD_DUNGEON_CRYSTAL_INFOSC info = new CMD_DUNGEON_CRYSTAL_INFOSC();
        info.Decode(ref data, 0, msgLen);                

        // Always refreshes five rows, so rankList needs at least five items. Rows past
        // m_players_arraylen receive a null player, and each row's displayed rank is i + 1.
        for(short i=0; i<5; i++)
        {
            CrystalDungeonPlayer player = null;
            if (i < info.m_players_arraylen)
            {
                player = info.m_players[i];
            }
            rankList[i].Refresh((ushort)(i + 1), player);
        }

        var mgr = Module<CharacterManager>.Instance;
        var masterPlayer = mgr.MasterPlayer();
        // The self row is filled only when a master player exists, using the server's rank, mine
        // coin and streak values.
        if(masterPlayer != null)
        {
            selfRank.Refresh(masterPlayer.name, info.m_wMyRank, info.m_dwMineCoin, info.m_wStreak);
        }
    }
}
