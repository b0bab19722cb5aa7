/*
 * Holds the treasure hunt state sent by the server. The list message fills the treasure array, its
 * count, two key IDs and three gold-per-time values, which the getters return as last received.
 * LotteryHuntSend issues a hunt request, and OnLotteryHuntRecive later records the reply for the
 * lottery UI. Before any list message arrives, the ints read 0 and the array is null.
 */
using System;
using UnityEngine;

using CProto;

using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;

namespace Assets.GameLogic.GameModules.LotteryManager
{
    public class LotteryManager : IDisposable
    {

        public CProto.TreasureItem[] treasureItems;

        public int treasureNum;

        public static LotteryManager Instance = null;
        private LotteryManager()
        {
            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_TREASURE_LISTSC, OnLotteryListRecive);
            GameOnlineManager.MainConnection.RegisterMsg((UInt16)CMDID.CMD_TREASURE_HUNTSC, OnLotteryHuntRecive);
        }

        public void Dispose()
        {
            GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_TREASURE_LISTSC, OnLotteryListRecive);
            GameOnlineManager.MainConnection.UnregisterMsg((UInt16)CMDID.CMD_TREASURE_HUNTSC, OnLotteryHuntRecive);
        }

        private void OnLotteryListRecive(ref byte[] data, int msgLen)
        {
            CMD_TREASURE_LISTSC msg = new CMD_TREASURE_LISTSC();
            msg.Decode(ref data, 0, msgLen);
            // The count comes from the message's array-length field. Exactly that many entries are
            // copied into a fresh array, so an array returned earlier by getTreasureItem is left
            // unchanged.
            treasureNum = (int)msg.m_dwList_arraylen;
            m_heroKeyID = (int)msg.m_dwKeyId;
            m_dragonKeyID = (int)msg.m_dwHighKeyId;
            m_dwGoldPerTime1 = (int)msg.m_dwGoldPerTime1;
            m_dwGoldPerTime2 = (int)msg.m_dwGoldPerTime2;
            m_dwGoldPerTime3 = (int)msg.m_dwGoldPerTime3;
            treasureItems = new TreasureItem[treasureNum];
            for(int i = 0;i < treasureNum;i++)
            {
                treasureItems[i] = msg.m_dwList[i];
            }
        }

        private int m_heroKeyID;

        private int m_dragonKeyID;

        private int m_dwGoldPerTime1;

        private int m_dwGoldPerTime2;

        private int m_dwGoldPerTime3;


        public int getHeroKeyID()
        {
            return m_heroKeyID;
        }

        public int getDragonKeyID()
        {
            return m_dragonKeyID;
        }

        public int getGoldPerTime1()
        {
            return m_dwGoldPerTime1;
        }

        public int getGoldPerTime2()
        {
            return m_dwGoldPerTime2;
        }

        public int getGoldPerTime3()
        {
            return m_dwGoldPerTime3;
        }


        public TreasureItem[] getTreasureItem()
        {
            return treasureItems; 
        }
        
        public int getTreasureNum()
        {
            return treasureNum;
        }
        
        /// <summary>
        /// Static, so the last hunt's first item outlives any one instance; it is written only on
        /// result 0.
        /// </summary>
        public static int presentID = 0;

        private void OnLotteryHuntRecive(ref byte[] data, int msgLen)
        {
            CMD_TREASURE_HUNTSC msg = new CMD_TREASURE_HUNTSC();
            msg.Decode(ref data, 0, msgLen);
            // Result 0 stores the first entry of the reply's item list as the present ID; result 1
            // shows a notice.
            if (msg.m_dwResult == 0)
            {
                presentID = (int)msg.m_arrItemList[0];
            }
            else if (msg.m_dwResult == 1)
            {
                //金币不足弹出错误信息
                UIMsgCenter.Notify(Localization.GetString("inlay_refine_error"), 
                    false);
            }

            // Stored after either branch, for every result code, including ones not handled above.
            LotteryUI_Content.LotteryHuntResult = (int)msg.m_dwResult;
        }

        /// <summary>
        /// Hunt type and ten-count are passed into the request unchanged.
        /// </summary>
        public void LotteryHuntSend(int m_dwHuntType, int m_dwTenCnt)
        {
            CMD_TREASURE_HUNTCS msg = new CMD_TREASURE_HUNTCS();
            msg.m_dwHuntType = m_dwHuntType;
            msg.m_dwTenCnt = m_dwTenCnt;
            msg.Cmd = (UInt16)CMDID.CMD_TREASURE_HUNTCS;
            GameOnlineManager.MainConnection.SendMsg(msg);
        }

        public int getPresentID()
        {

            return presentID;
        }
    }
}
