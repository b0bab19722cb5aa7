/*
 * Packs and unpacks a body of m_dwGangId, three signed ints m_dwFlagId, m_dwFlagColor and
 * m_dwChangeFlag, then two byte arrays, m_szDeclaration and m_szAnnouncement, each led by a short
 * count. Because the second array's count sits right after the first array's bytes, a wrong first
 * count makes Decode read the second count from the wrong place.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_MODIFYCS
    public class CMD_SSID_GANG_MODIFYCS : ProtocolHead
    {
        public uint m_dwGangId;
        public int m_dwFlagId;
        public int m_dwFlagColor;
        public int m_dwChangeFlag;
        public short m_szDeclaration_arraylen;
        public byte[] m_szDeclaration;
        public short m_szAnnouncement_arraylen;
        public byte[] m_szAnnouncement;
        public CMD_SSID_GANG_MODIFYCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt(this.m_dwFlagId);
            stream.PackInt(this.m_dwFlagColor);
            stream.PackInt(this.m_dwChangeFlag);
            // Each count is sent on its own, is capped at 32767 by its short type, and must match
            // the bytes written for its array.
            stream.PackShort(this.m_szDeclaration_arraylen);
            stream.PackByteArray(ref this.m_szDeclaration);
            stream.PackShort(this.m_szAnnouncement_arraylen);
            stream.PackByteArray(ref this.m_szAnnouncement);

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
            this.m_dwFlagId = stream.UnPackInt();
            this.m_dwFlagColor = stream.UnPackInt();
            this.m_dwChangeFlag = stream.UnPackInt();
            this.m_szDeclaration_arraylen = stream.UnPackShort();
            // A negative count read from the buffer makes this allocation throw, and the same
            // holds for the announcement below.
            m_szDeclaration=new byte[this.m_szDeclaration_arraylen];
            this.m_szDeclaration = stream.UnPackByteArray(this.m_szDeclaration_arraylen);
            this.m_szAnnouncement_arraylen = stream.UnPackShort();
            m_szAnnouncement=new byte[this.m_szAnnouncement_arraylen];
            this.m_szAnnouncement = stream.UnPackByteArray(this.m_szAnnouncement_arraylen);

            // The size returned excludes the header; Len is that size plus 7.
            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
