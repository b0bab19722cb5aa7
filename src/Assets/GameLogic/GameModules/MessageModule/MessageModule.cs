/*
 * Keeps two capped notice queues for the HUD: a left list of tips, with at most one entry per
 * display-table type, and a right list of individual notices. Entries come from server sync
 * messages and from client-side triggers. Each entry is looked up in the display table loaded at
 * construction, filtered by the player's level window, routed by its showType, and appended
 * through FIFOList, which drops the oldest entries. Removal works from the front of each list: a
 * matching front entry is dropped and its view refreshed, while a mismatched ID drops every entry
 * up to and including it. Right notices can also be deleted by asking the server, whose reply
 * removes the front entry.
 */
using UnityEngine;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.Core.Network;
using Assets.GameLogic.GameModules.DataModule;
using Assets.Core.DataManager;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.Data;
using System.Collections.Generic;
using System;
using System.Text;
using Assets.GameLogic.GameModules.TacticsModule;

namespace Assets.GameLogic.GameModules.MessageModule
{
    public class MessageModule : IDisposable
    {
        public static MessageModule Instance { get { return Assets.Core.Module<MessageModule>.Instance; } }

        private MessageManager _messageManager = new MessageManager();
        public MessageManager MessageMgr
        {
            get
            {
                return _messageManager;
            }
        }

        /// <summary>
        /// Left entries are added only when HaveSame finds no entry with the same display-table ID,
        /// and right entries have no such check.
        /// </summary>
        public List<DisplayerMessage> LeftList = new List<DisplayerMessage>();
        public List<DisplayerMessage> RightList = new List<DisplayerMessage>();

        private DataManager<DisplayerMessageData> _displayerMessageDataMgr = new DataManager<DisplayerMessageData>();

        /// <summary>
        /// Maximum lengths passed to FIFOList; for example, adding a 51st left entry pushes out the
        /// oldest one and keeps 50.
        /// </summary>
        public static int LeftCount = 50;
        public static int RightCount = 30;

        public static int DivisionFunciton = 7;

        /// <summary>
        /// Registers the sync and delete handlers on the main connection and loads the display
        /// table, so syncs that arrive afterwards can be resolved; Dispose removes both handlers.
        /// </summary>
        public MessageModule()
        {
            LeftList.Clear();
            RightList.Clear();

            GameOnlineManager.MainConnection.RegisterMsg((ushort)CProto.Protocol.CMD_MESSAGE_SYNSC, OnWarp);
            GameOnlineManager.MainConnection.RegisterMsg((ushort)CProto.Protocol.CMD_MESSAGE_DELSC, OnDelRight);

            _displayerMessageDataMgr.Load("Data/DisplayerMessageData");
        }

        public void Update()
        {
            _messageManager.Update();
             
        }

        /// <summary>
        /// Handles a server sync: each MessageInfo in the batch is resolved by its type against the
        /// display table, and entries with no table row or outside the level window are skipped
        /// silently.
        /// </summary>
        private void OnWarp(ref byte[] data, int msgLen)
        {
            Debug.Log("Sever callback");

            CProto.CMD_MESSAGE_SYNSC message = new CProto.CMD_MESSAGE_SYNSC();
            message.Decode(ref data, 0, msgLen);

            foreach (CProto.MessageInfo single in message.m_MessageList)
            {
                DisplayerMessageData data2 = _displayerMessageDataMgr.GetData(single.m_sType) as DisplayerMessageData;
                string MsgPara = null;
                // Content bytes are decoded as UTF-8 only when present, so an empty payload leaves
                // the parameter null.
                if (single.m_szContent.Length > 0)
                {
                    MsgPara = ConvertToString(single.m_szContent);
                }
                if (data2 != null && CheckStartAndStop(data2))
                {
                    // showType 0 routes to the left list and any other value to the right list; a
                    // left entry is also skipped when one of the same type is queued or when
                    // CheckOpen suppresses the type.
                    if (data2.showType == 0)
                    {
                        if (HaveSame(single.m_sType) == false)
                        {
                            if (CheckOpen(single.m_sType) == true)
                            {
                                DisplayerMessage left = new DisplayerMessage(single.m_dwID, DisplayerMessage.ShowType.Left, data2, MsgPara);
                                LeftList = FIFOList(LeftCount, LeftList, left);
                            }
                        }
                    }
                    else
                    {
                        // Right entries keep the server's message ID, which DelRightMessage later
                        // matches against the front entry.
                        DisplayerMessage right = new DisplayerMessage(single.m_dwID, DisplayerMessage.ShowType.Right, data2, MsgPara);
                        RightList = FIFOList(RightCount, RightList, right);
                    }
                }

            }
            
        }

        /// <summary>
        /// 转化为字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public string ConvertToString(byte[] bytes)
        {

            // Returns null for null input, otherwise the UTF-8 text of the bytes.
            string str = null;
            if (bytes != null)
            {
                str = Encoding.UTF8.GetString(bytes);
            }
          
            return str;
        }

        /// <summary>
        /// 如果需要特殊处理，例如战术开关之类，需要写在这里
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckOpen(short type)
        {
            // Defaults to showing, and only types 2 and 3 are gated by UI state here.
            bool SetTips = true;
            switch (type)
            {
                case 1:
                    break;
                case 2:
                    if(MainUI.Instance.ButtonController.TacticsFunction.transform.localScale.x > 0)   //边侧栏打开才推送
                    {
                        SetTips = true;
                    }
                    else
                    {
                        SetTips = false;
                    }
                    
                    break;
                // Type 3 is held back while the item bag view is open, so no tip of that type is
                // queued then.
                case 3:
                    if (ItemBagView.Instance.Opened())
                    {
                        SetTips = false;
                    }
                    else
                    {
                        SetTips = true;
                    }
                    break;
                default:
                    break;
            }

            return SetTips;
        }

        /// <summary>
        /// Client-side counterpart of OnWarp for a single type. It uses the same table lookup,
        /// level window and routing, but with message ID 0, no parameter text and no CheckOpen
        /// test.
        /// </summary>
        public void OnClient(short type)
        {
            DisplayerMessageData data = _displayerMessageDataMgr.GetData(type) as DisplayerMessageData;

            int curLevel = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);

            if (data != null && CheckStartAndStop(data))
            {
                if (data.showType == 0)
                {
                    if (HaveSame(type) == false)
                    {
                        DisplayerMessage left = new DisplayerMessage(0, DisplayerMessage.ShowType.Left, data, null);
                        LeftList = FIFOList(LeftCount, LeftList, left);
                    }
                }
                else
                {
                    DisplayerMessage right = new DisplayerMessage(0, DisplayerMessage.ShowType.Right, data, null);
                    RightList = FIFOList(RightCount, RightList, right);
                }
            }
        }

        /// <summary>
        /// Removes every right entry whose display-table ID equals the type, walking backwards so
        /// RemoveAt never shifts an index still to be visited, then redraws the right view even if
        /// nothing was removed.
        /// </summary>
        public void DelRightOnClient(short type)
        {
            for (int i = RightList.Count - 1; i >= 0; i--)
            {
                if (RightList[i].BaseData.ID == type)
                {
                    RightList.RemoveAt(i);
                }
            }
            DisplayerRightMsgBoxView.Instance.RefreshRight();
        }

        /// <summary>
        /// List中是否有相同的id，如果有就不推，没有就可以继续推
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        bool HaveSame(short type)
        {
            // Scans the whole left list; right entries are never checked, so they never block a
            // left one.
            bool Had = false;
            foreach (DisplayerMessage item in LeftList)
            {
                if (item.BaseData.ID == type)
                {
                    Had = true;
                }
            }
            return Had;
        }

        /// <summary>
        /// 检测是否满足开始等级和结束等级
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool CheckStartAndStop(DisplayerMessageData data)
        {
            // Passes when level >= starLevel and either stopLevel is 0 or level <= stopLevel. For
            // starLevel 10 and stopLevel 20, level 15 passes while levels 9 and 21 fail.
            bool checkRes = false;    //默认不通过
            int curLevel = (int)Module<CharacterManager>.Instance.MasterPlayer().GetAttribute(CProto.CONSTANT.LIFEATT_LEVEL);

            if (curLevel >= data.starLevel)
            {
                if (data.stopLevel == 0)    //停止等级为0可以无限制一直打开
                {
                    checkRes = true;
                }
                else if (curLevel <= data.stopLevel)
                {
                    checkRes = true;
                }
            }

            return checkRes;
   
        }

        /// <summary>
        /// Handles the server's reply to a delete request sent by DelRightOnSer; it removes the
        /// front right entry, so it relies on the request having been made for that entry.
        /// </summary>
        private void OnDelRight(ref byte[] data, int msgLen)
        {
            Debug.Log("Sever callback");

            CProto.CMD_MESSAGE_DELSC message = new CProto.CMD_MESSAGE_DELSC();
            message.Decode(ref data, 0, msgLen);


            // Only a zero result drops the front right notice; nothing happens if the list is
            // already empty.
            if (message.m_dwResult == 0 && RightList.Count > 0 && RightList[0] != null)
            {
                // The lock is taken on the front entry object itself; RefreshRight then removes
                // that entry and redraws.
                lock(RightList[0])
                {
                    RefreshRight();
                }
                
            }
        }

        /// <summary>
        /// Expects a non-empty RightList, because the front entry is read before any check. When
        /// the given message is not at the front, entries up to and including it are dropped with
        /// no view refresh.
        /// </summary>
        public void DelRightMessage(DisplayerMessage msg)
        {
            if (RightList[0].ID != msg.ID)
            {
                HandleError(RightList, msg.ID);
            }
            else
            {
                // Messages whose control is 1 are removed locally at once; any other value leaves
                // removal to the server's delete reply, handled by OnDelRight.
                if (msg.BaseData.control == 1)
                {
                    if (RightList[0] != null)
                    {
                        lock (RightList[0])
                        {
                            RefreshRight();
                        }

                    }
                }
                else
                {
                    DelRightOnSer(msg.ID);
                }
            }


        }

        /// <summary>
        /// Sends a delete request carrying the message's server ID; RightList stays unchanged until
        /// the reply arrives.
        /// </summary>
        private void DelRightOnSer(int id)
        {
            Debug.Log("Del");
            CProto.CMD_MESSAGE_DELCS message = new CProto.CMD_MESSAGE_DELCS();
            message.m_dwMessageID = id;
            message.Cmd = (ushort)CProto.Protocol.CMD_MESSAGE_DELCS;
            GameOnlineManager.MainConnection.SendMsg(message);
        }

        /// <summary>
        /// Drops entries from the front up to and including the one with this ID; nothing is
        /// dropped if the ID is not in the list.
        /// </summary>
        void HandleError(List<DisplayerMessage> str, int id)
        {
            if (!str.Exists(m => m.ID == id))
            {
                return;
            }
            // Cannot run past the end, because the Exists check above guarantees the ID is
            // present. For IDs [4, 7, 9] and id 7, entry 4 is removed here and entry 7 below,
            // leaving [9].
            while (str[0].ID != id)
            {
                lock (str[0])
                {
                    str.RemoveAt(0);
                }
            }
            if (str[0].ID == id)
            {
                str.RemoveAt(0);
            }
            
        }

        /// <summary>
        /// Expects a non-empty LeftList, because index 0 is read. A front match is removed and the
        /// left view refreshed; otherwise HandleError trims up to the ID with no refresh.
        /// </summary>
        public void DelLeftMessage(int id)
        {
            if (LeftList[0] != null)
            {
                {
                    if (LeftList[0].ID != id)
                    {
                        HandleError(LeftList, id);
                    }
                    else
                    {
                        LeftList.RemoveAt(0);
                        RefreshLeft();
                    }
                }
            }
        }

        void RefreshRight()
        {
            // The parameter text is read before the entry is removed, because the fallback notice
            // formats it into the localized "notify_get" string.
            string str = RightList[0].Para;
            RightList.RemoveAt(0);
            //设计了专门的放置位置
            if (!String.IsNullOrEmpty(DisplayerRightMsgBoxView.Instance.UIName))
            {
                MainUI.Instance.ToggleUIBlock(DisplayerRightMsgBoxView.Instance.UIName);
            }
            else
            {
                UIMsgCenter.Notify(string.Format(Localization.GetString("notify_get"), str), false);
            }
            DisplayerRightMsgBoxView.Instance.RefreshRight();
        }

        void RefreshLeft()
        {
            // Toggles the left view's UI block only when the view names one, then asks the view to
            // redraw from LeftList.
            if (!String.IsNullOrEmpty(DisplayerLeftMsgBoxView.Instance.UIName))
            {
                MainUI.Instance.ToggleUIBlock(DisplayerLeftMsgBoxView.Instance.UIName);
            }
            DisplayerLeftMsgBoxView.Instance.RefreshLeft();
        }


        /// <summary>
        /// 先进先出队列
        /// </summary>
        /// <param name="Count">队列最大长度</param>
        /// <param name="str">队列</param>
        /// <param name="msg">要入栈的信息</param>
        /// <returns></returns>
        public List<DisplayerMessage> FIFOList(int Count, List<DisplayerMessage> str, DisplayerMessage msg)
        {
 
            // Adds first and trims afterwards, so the new entry survives whenever Count is at
            // least 1; with Count 0 even the new entry is removed. The same list instance is
            // returned, so the call sites' assignments keep their list.
            str.Add(msg);
            while (str.Count > Count)
            {
                str.RemoveAt(0);
            }
            return str;
        }

        /// <summary>
        /// Stops the message manager, unregisters both handlers, then clears and nulls the lists,
        /// so the module must not be used after this call.
        /// </summary>
        public void Dispose()
        {

            _messageManager.dispose();

            GameOnlineManager.MainConnection.UnregisterMsg((ushort)CProto.Protocol.CMD_MESSAGE_SYNSC, OnWarp);
            GameOnlineManager.MainConnection.UnregisterMsg((ushort)CProto.Protocol.CMD_MESSAGE_DELSC, OnDelRight);

            LeftList.Clear();
            RightList.Clear();
            LeftList = null;
            RightList = null;
        }
    }
}
