/*
 * Writes and reads a body of four 32-bit fields, m_dwGangId, m_dwMapID, m_dwRoleId and m_dwBids,
 * in a fixed order after the 7-byte header; Decode must read them in the same order Encode writes
 * them.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_BIDCS
    public class CMD_SSID_GANG_BIDCS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwMapID;
        public uint m_dwRoleId;
        public int m_dwBids;
        public CMD_SSID_GANG_BIDCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            // The unsigned fields go through an int cast: under the default unchecked conversion
            // 3000000000 is packed as -1294967296, and the (uint) cast in Decode turns it back
            // into 3000000000.
            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwMapID);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt(this.m_dwBids);

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwGangId = (uint)stream.UnPackInt();
            this.m_dwMapID = (uint)stream.UnPackInt();
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwBids = stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
