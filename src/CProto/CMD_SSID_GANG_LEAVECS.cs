/*
 * Packs and unpacks a body of m_dwRoleId followed by m_dwGangId, both unsigned and cast through
 * int, after the 7-byte ProtocolHead header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_LEAVECS
    public class CMD_SSID_GANG_LEAVECS : ProtocolHead
    {
        public uint m_dwRoleId;
        public uint m_dwGangId;
        public CMD_SSID_GANG_LEAVECS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            // The role id is written before the gang id here, the reverse of most sibling
            // messages, so Decode must read them in that same order.
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwGangId);

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwGangId = (uint)stream.UnPackInt();

            // Decode returns the body length without the 7 header bytes; Len records the sum.
            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
