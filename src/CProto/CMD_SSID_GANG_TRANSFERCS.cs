/*
 * Packs and unpacks a body of three unsigned ids, m_dwGangId, m_dwOldRoleId and m_dwNewRoleId,
 * after the 7-byte ProtocolHead header, each cast to int for packing.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_TRANSFERCS
    public class CMD_SSID_GANG_TRANSFERCS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwOldRoleId;
        public uint m_dwNewRoleId;
        public CMD_SSID_GANG_TRANSFERCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);
            stream.PackInt((int)this.m_dwOldRoleId);
            // The old id precedes the new id on the wire; Decode reads them in the same order, so
            // swapping one side alone would swap the two ids.
            stream.PackInt((int)this.m_dwNewRoleId);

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
            this.m_dwOldRoleId = (uint)stream.UnPackInt();
            this.m_dwNewRoleId = (uint)stream.UnPackInt();

            int decodesize = stream.GetSize();
            // Len is set from the bytes actually read, and then base.Decode parses the header from
            // the first 7 bytes of the buffer.
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
