/*
 * Pooled send buffer: fixed capacity, filled byte count, command id.
 */
namespace Assets.Core.Network
{
    public class BufObject
    {
        public byte[] Buf = new byte[NetworkManager.MsgMaxCltLength];

        public int UseLength { get; set; }

        public int MsgId { get; set; }
    }
}
