/*
 * Writes and reads a body of the signed m_dwResult, m_dwRoleId, m_dwGangId, then m_szGangName with
 * a short count before its bytes, all following the 7-byte header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_TRANSFERSC
    public class CMD_SSID_GANG_TRANSFERSC : ProtocolHead
    {
        public int m_dwResult;
        public uint m_dwRoleId;
        public uint m_dwGangId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public CMD_SSID_GANG_TRANSFERSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwResult);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwGangId);
            // The count travels ahead of the name so the reader knows how many bytes to take; it
            // must equal the bytes written for the name.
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
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwGangId = (uint)stream.UnPackInt();
            this.m_szGangName_arraylen = stream.UnPackShort();
            // A negative count read from the buffer makes the allocation above throw before any
            // name bytes are read.
            m_szGangName=new byte[this.m_szGangName_arraylen];
            this.m_szGangName = stream.UnPackByteArray(this.m_szGangName_arraylen);

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            // The return is the body length only, 7 less than Len.
            return decodesize;
        }
    }
    #endregion
}
