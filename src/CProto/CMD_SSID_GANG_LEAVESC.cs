/*
 * Writes and reads a body of the signed m_dwResult, m_dwRoleId, m_dwGangId and m_szGangName led by
 * a short count, after the 7-byte header that base.Encode and base.Decode handle at index 0.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_LEAVESC
    public class CMD_SSID_GANG_LEAVESC : ProtocolHead
    {
        public int m_dwResult;
        public uint m_dwRoleId;
        public uint m_dwGangId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public CMD_SSID_GANG_LEAVESC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwResult);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwGangId);
            // The count must equal the bytes written for the name, because the decoder uses it
            // alone to size the read.
            stream.PackShort(this.m_szGangName_arraylen);
            stream.PackByteArray(ref this.m_szGangName);

            // If GetSize reports 18 body bytes, Len and the returned buffersize both become 25.
            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwResult = stream.UnPackInt();
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwGangId = (uint)stream.UnPackInt();
            // A negative count read here makes the allocation on the next line throw.
            this.m_szGangName_arraylen = stream.UnPackShort();
            m_szGangName=new byte[this.m_szGangName_arraylen];
            this.m_szGangName = stream.UnPackByteArray(this.m_szGangName_arraylen);

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
