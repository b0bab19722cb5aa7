/*
 * Writes and reads a message whose body is the single 32-bit field m_dwGangId, packed 7 bytes past
 * the start index, while the base ProtocolHead handles the 7-byte header at index 0.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_BAGCS
    public class CMD_SSID_GANG_BAGCS : ProtocolHead
    {
        public uint m_dwGangId;
        public CMD_SSID_GANG_BAGCS()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwGangId);

            buffersize = stream.GetSize();
            // Len counts header plus body: if GetSize reports a 4-byte body, Len is 11, and the
            // caller gets 11 back in buffersize.
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwGangId = (uint)stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
