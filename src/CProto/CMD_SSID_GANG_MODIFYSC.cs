/*
 * Writes and reads a body holding only the signed m_dwResult, behind the 7-byte ProtocolHead
 * header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_MODIFYSC
    public class CMD_SSID_GANG_MODIFYSC : ProtocolHead
    {
        public int m_dwResult;
        public CMD_SSID_GANG_MODIFYSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt(this.m_dwResult);

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            // base.Encode runs only after Len is set, so the header it writes at index 0 carries
            // the final length; calling it earlier would write an out-of-date Len.
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwResult = stream.UnPackInt();

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
