/*
 * Writes and reads m_dwGangId, the byte arrays m_szGangName and m_szInviteName each led by a short
 * count, and the two ids m_dwRoleId and m_dwTargetRoleId, in that order after the 7-byte header;
 * the layout is the same as CMD_SSID_GANG_INVITECS.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_INVITESC
    public class CMD_SSID_GANG_INVITESC : ProtocolHead
    {
        public uint m_dwGangId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public short m_szInviteName_arraylen;
        public byte[] m_szInviteName;
        public uint m_dwRoleId;
        public uint m_dwTargetRoleId;
        public CMD_SSID_GANG_INVITESC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            // The count is sent on its own and not taken from the array, so the caller must set it
            // to m_szGangName's length; being a short, it cannot exceed 32767.
            stream.PackShort(this.m_szGangName_arraylen);
            stream.PackByteArray(ref this.m_szGangName);
            stream.PackShort(this.m_szInviteName_arraylen);
            stream.PackByteArray(ref this.m_szInviteName);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwTargetRoleId);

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
            this.m_szGangName_arraylen = stream.UnPackShort();
            m_szGangName=new byte[this.m_szGangName_arraylen];
            this.m_szGangName = stream.UnPackByteArray(this.m_szGangName_arraylen);
            this.m_szInviteName_arraylen = stream.UnPackShort();
            m_szInviteName=new byte[this.m_szInviteName_arraylen];
            this.m_szInviteName = stream.UnPackByteArray(this.m_szInviteName_arraylen);
            // These ids are read only after both variable-length names, so a count that disagrees
            // with the bytes written puts them at the wrong position.
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwTargetRoleId = (uint)stream.UnPackInt();

            int decodesize = stream.GetSize();
            // Len is a ushort, so it matches the real total only while the body stays at or under
            // 65528 bytes.
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
