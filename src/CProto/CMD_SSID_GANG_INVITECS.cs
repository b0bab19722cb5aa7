/*
 * Packs and unpacks a body of m_dwGangId, two byte arrays m_szGangName and m_szInviteName, then
 * m_dwRoleId and m_dwTargetRoleId. Each array goes out as a short count followed by its bytes, and
 * Decode reads exactly the count's number of bytes, so the count and the bytes PackByteArray
 * writes must match or every later field shifts.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_INVITECS
    public class CMD_SSID_GANG_INVITECS : ProtocolHead
    {
        public uint m_dwGangId;
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;
        public short m_szInviteName_arraylen;
        public byte[] m_szInviteName;
        public uint m_dwRoleId;
        public uint m_dwTargetRoleId;
        public CMD_SSID_GANG_INVITECS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            // For a 5-byte name the count must be 5; if PackByteArray wrote 6 bytes while the
            // count said 5, Decode would take m_szInviteName's count from the sixth name byte
            // onward.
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
            // A negative count read from the buffer makes this allocation throw.
            m_szGangName=new byte[this.m_szGangName_arraylen];
            this.m_szGangName = stream.UnPackByteArray(this.m_szGangName_arraylen);
            this.m_szInviteName_arraylen = stream.UnPackShort();
            m_szInviteName=new byte[this.m_szInviteName_arraylen];
            this.m_szInviteName = stream.UnPackByteArray(this.m_szInviteName_arraylen);
            this.m_dwRoleId = (uint)stream.UnPackInt();
            this.m_dwTargetRoleId = (uint)stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
