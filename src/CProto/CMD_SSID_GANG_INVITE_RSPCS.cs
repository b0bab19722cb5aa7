/*
 * Packs and unpacks a body of the signed m_dwAgree, the unsigned m_dwInviteRoleId and the byte
 * array m_szInviteName led by its short count.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_INVITE_RSPCS
    public class CMD_SSID_GANG_INVITE_RSPCS : ProtocolHead
    {
        public int m_dwAgree;
        public uint m_dwInviteRoleId;
        public short m_szInviteName_arraylen;
        public byte[] m_szInviteName;
        public CMD_SSID_GANG_INVITE_RSPCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwAgree);
            stream.PackInt((int)this.m_dwInviteRoleId);
            // m_szInviteName_arraylen is written as given; Decode on the other side reads that
            // many bytes, so it must equal the number of bytes the array puts on the wire.
            stream.PackShort(this.m_szInviteName_arraylen);
            stream.PackByteArray(ref this.m_szInviteName);

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwAgree = stream.UnPackInt();
            this.m_dwInviteRoleId = (uint)stream.UnPackInt();
            this.m_szInviteName_arraylen = stream.UnPackShort();
            // A negative count read from the buffer makes this allocation throw.
            m_szInviteName=new byte[this.m_szInviteName_arraylen];
            this.m_szInviteName = stream.UnPackByteArray(this.m_szInviteName_arraylen);

            // The returned size covers the body only; Len adds the 7 header bytes.
            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
