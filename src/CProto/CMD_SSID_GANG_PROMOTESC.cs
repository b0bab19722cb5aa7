/*
 * Writes and reads a body of m_dwResult, m_dwRoleId, m_dwGangId and m_szGangName led by its short
 * count; the field layout matches CMD_SSID_GANG_LEAVESC and CMD_SSID_GANG_TRANSFERSC.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_PROMOTESC
    public class CMD_SSID_GANG_PROMOTESC : ProtocolHead
    {
        public int m_dwResult;
        public uint m_dwRoleId;
        public uint m_dwGangId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public CMD_SSID_GANG_PROMOTESC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwResult);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwGangId);
            // m_szGangName_arraylen is not derived from the array: the caller sets it, and Decode
            // reads exactly that many bytes for the name.
            stream.PackShort(this.m_szGangName_arraylen);
            stream.PackByteArray(ref this.m_szGangName);

            buffersize = stream.GetSize();
            // Len is a ushort, so it holds the true total only while the body stays at or under
            // 65528 bytes.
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
            // A negative count read from the buffer makes this allocation throw.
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
