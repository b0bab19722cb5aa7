/*
 * Packs and unpacks a body of three unsigned 32-bit fields, m_dwGangId, m_dwRoleId and m_dwAccept,
 * each cast to int on the way out and back to uint on the way in.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_JOIN_ACCEPTCS
    public class CMD_SSID_GANG_JOIN_ACCEPTCS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwRoleId;
        public uint m_dwAccept;
        public CMD_SSID_GANG_JOIN_ACCEPTCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The body starts 7 bytes past startIndex, leaving room for the header, and
            // TPackBuffer is told the buffer's full capacity through buffersize.
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwRoleId);
            stream.PackInt((int)this.m_dwAccept);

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
            // Decode reads the three fields in the order Encode writes them; reordering one side
            // alone would swap the values.
            this.m_dwAccept = (uint)stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
