/*
 * Writes and reads a body made of one nested GangBriefData, whose own Encode and Decode lay out
 * its bytes at the stream's current position after the 7-byte header.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_INFOSC
    public class CMD_SSID_GANG_INFOSC : ProtocolHead
    {
        public GangBriefData m_stGang;
        public CMD_SSID_GANG_INFOSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            int dwSize = stream.GetCurrentPosition();
            // m_stGang must be set before Encode, since the nested call is made on it directly;
            // the remaining capacity is the buffer size minus the absolute position.
            int dwRestSize = buffersize - dwSize;
            (m_stGang).Encode(ref buffer, ref dwRestSize, dwSize);
            // The stream advances by whatever the nested Encode left in dwRestSize, so that value
            // must be the number of bytes it wrote for GetSize to cover them.
            stream.SetPointOffset(dwRestSize);

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            // Decode always replaces m_stGang with a fresh object, so nothing from an earlier
            // decode carries over.
            this.m_stGang=new GangBriefData();
            int dwOffset = stream.GetCurrentPosition();
            int dwDecodesize = (m_stGang).Decode(ref buffer, dwOffset,tailIndex);
            stream.SetPointOffset(dwDecodesize);

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
