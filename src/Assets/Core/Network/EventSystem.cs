/*
 * Network callback signatures for connect results and disconnects, plus a message buffer passed by
 * ref with its length.
 */
namespace Assets.Core.Network
{
    public delegate void ConnectEventHandler(NetworkConnectResult result);

    public delegate void DisconnectEventHandler();

    public delegate void PkgMsgEventHandler(ref byte[] messageBuffer, int msgLen);
}
