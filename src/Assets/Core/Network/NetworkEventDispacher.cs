/*
 * Routes network events to subscribers. Received messages go by command id to a per-command
 * MsgEvent, while connect results and disconnects each go to a single event. A MsgEvent is created
 * on the first registration for an id. It is kept even after all its handlers are removed, so a
 * later message for that id is skipped without being logged.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Core.Network
{
    public class NetworkEventDispacher
    {
        private Dictionary<ushort, MsgEvent> _msgEvents = new Dictionary<ushort, MsgEvent>();

        private event ConnectEventHandler ConnectEvent;

        private event DisconnectEventHandler DisconnectEvent;

        public void TriggerMsgEvent(ushort cmdID, ref byte[] svrPkgBody, int msgLen)
        {
            // An id that was never registered is logged and dropped; a registered id runs its
            // handlers in the order they were added.
            if (_msgEvents.ContainsKey(cmdID))
            {
                _msgEvents[cmdID].TriggerMsgEvent(ref svrPkgBody, msgLen);
            }
            else
            {
                Debug.Log("Network msg not be handled, cmdID: " + cmdID);
            }
        }

        public void TriggerConnectEvent(NetworkConnectResult result)
        {
            if (ConnectEvent != null)
            {
                ConnectEvent(result);
            }
        }

        public void TriggerDisConnectEvent()
        {
            if (DisconnectEvent != null)
            {
                DisconnectEvent();
            }
        }

        public void RegisterMsgEvent(ushort msgId, PkgMsgEventHandler eventHandler)
        {
            MsgEvent msgEven;
            if (!_msgEvents.ContainsKey(msgId))
            {
                msgEven = new MsgEvent();
                _msgEvents.Add(msgId, msgEven);
            }
            else
            {
                msgEven = _msgEvents[msgId];
            }

            msgEven.MsgEventHandler += eventHandler;
        }

        public void UnregisterMsgEvent(ushort msgId, PkgMsgEventHandler eventHandler)
        {
            if (_msgEvents.ContainsKey(msgId))
            {
                var msgEven = _msgEvents[msgId];
                // The MsgEvent entry stays in the dictionary, and removing a handler that was
                // never attached leaves the delegate unchanged.
                msgEven.MsgEventHandler -= eventHandler;
            }
        }

        public void RegisterConnectEvent(ConnectEventHandler eventHandler)
        {
            ConnectEvent += eventHandler;
        }

        public void UnregisterConnectEvent(ConnectEventHandler eventHandler)
        {
            ConnectEvent -= eventHandler;
        }

        public void RegisterDisconnectEvent(DisconnectEventHandler eventHandler)
        {
            DisconnectEvent += eventHandler;
        }

        public void UnregisterDisconnectEvent(DisconnectEventHandler eventHandler)
        {
            DisconnectEvent -= eventHandler;
        }
    }
}
