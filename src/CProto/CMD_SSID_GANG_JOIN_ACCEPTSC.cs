/*
 * Writes and reads a body of the signed m_dwResult, the unsigned m_dwAccept, m_dwGangId and
 * m_dwRoleId, and m_szGangName led by its short count, after the 7-byte header. The name comes
 * last, so its count changes only the total length, not where the earlier fields sit.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_JOIN_ACCEPTSC
    public class CMD_SSID_GANG_JOIN_ACCEPTSC : ProtocolHead
    {
        public int m_dwResult;
        public uint m_dwAccept;
        public uint m_dwGangId;
        public uint m_dwRoleId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public CMD_SSID_GANG_JOIN_ACCEPTSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwResult);
            stream.PackInt((int)this.m_dwAccept);
            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwRoleId);
            // The count goes out as given, and the reader takes exactly that many bytes as the
            // name, so it must match the bytes written for the array.
            stream.PackShort(this.m_szGangName_arraylen);
            stream.PackByteArray(ref this.m_szGangName);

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
            this.m_dwAccept = (uint)stream.UnPackInt();
            this.m_dwGangId = (uint)stream.UnPackInt();
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_szGangName_arraylen = stream.UnPackShort();
            // A negative count read from the buffer makes this allocation throw.
            m_szGangName=new byte[this.m_szGangName_arraylen];
            this.m_szGangName = stream.UnPackByteArray(this.m_szGangName_arraylen);

            // The return value is the body length alone; Len is that plus 7.
            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
