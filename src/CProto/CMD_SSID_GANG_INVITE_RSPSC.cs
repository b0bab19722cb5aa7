/*
 * Writes and reads the same layout as CMD_SSID_GANG_INVITE_RSPCS: m_dwAgree, m_dwInviteRoleId,
 * then m_szInviteName led by a short count, all after the 7-byte ProtocolHead header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_INVITE_RSPSC
    public class CMD_SSID_GANG_INVITE_RSPSC : ProtocolHead
    {
        public int m_dwAgree;
        public uint m_dwInviteRoleId;
        public short m_szInviteName_arraylen;
        public byte[] m_szInviteName;
        public CMD_SSID_GANG_INVITE_RSPSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwAgree);
            // m_dwInviteRoleId is unsigned but packed as an int; values above 2147483647 go out
            // negative and come back unchanged through the uint cast in Decode.
            stream.PackInt((int)this.m_dwInviteRoleId);
            stream.PackShort(this.m_szInviteName_arraylen);
            stream.PackByteArray(ref this.m_szInviteName);

            buffersize = stream.GetSize();
            // Len includes the 7 header bytes: a 20-byte body gives Len 27, and buffersize returns
            // 27 as well.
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
            m_szInviteName=new byte[this.m_szInviteName_arraylen];
            this.m_szInviteName = stream.UnPackByteArray(this.m_szInviteName_arraylen);

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
