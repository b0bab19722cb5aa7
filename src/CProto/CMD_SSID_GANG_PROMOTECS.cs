/*
 * Packs and unpacks a body of m_dwGangId, m_dwRoleId and the signed m_dwRoleType, in that order
 * after the 7-byte header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_PROMOTECS
    public class CMD_SSID_GANG_PROMOTECS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwRoleId;
        public int m_dwRoleType;
        public CMD_SSID_GANG_PROMOTECS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            // The two unsigned ids are packed through an int cast: 4294967295 goes out as -1 and
            // comes back as 4294967295 through the uint cast in Decode.
            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt(this.m_dwRoleType);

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
            this.m_dwRoleType = stream.UnPackInt();

            int decodesize = stream.GetSize();
            // Decode's returned size excludes the header, while Len includes it.
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
