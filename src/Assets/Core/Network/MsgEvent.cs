/*
 * Holds the handlers for one command and invokes them all with the message buffer by reference.
 */
namespace Assets.Core.Network
{
    public class MsgEvent
    {
        public event PkgMsgEventHandler MsgEventHandler;

        public void TriggerMsgEvent(ref byte[] svrPkgBody, int msgLen)
        {
            if (MsgEventHandler != null)
            {
                MsgEventHandler(ref svrPkgBody, msgLen);
            }
        }
    }
}
