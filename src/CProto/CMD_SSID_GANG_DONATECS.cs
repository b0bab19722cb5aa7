/*
 * Packs and unpacks a body of three 32-bit fields, m_dwGangId, m_dwRoleId and the signed
 * m_dwJulonglin, after the 7-byte ProtocolHead header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_DONATECS
    public class CMD_SSID_GANG_DONATECS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwRoleId;
        public int m_dwJulonglin;
        public CMD_SSID_GANG_DONATECS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt(this.m_dwJulonglin);

            // On entry buffersize is the buffer's capacity handed to TPackBuffer; on exit it holds
            // the full message length, body plus the 7 header bytes, the same value stored in Len.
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
            this.m_dwRoleId = (uint)stream.UnPackInt();
            // m_dwJulonglin is signed on both sides, so unlike the two ids it needs no cast.
            this.m_dwJulonglin = stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
