/*
 * Packs and unpacks a body of m_dwSize, a short count and that many PackObj entries, each handled
 * by the entry's own Encode or Decode at the stream's current position. The count field, not
 * m_stBag.Length, drives both loops, so the array must hold at least that many non-null entries
 * before Encode runs.
 */
using CProto;
using Protocol;

namespace CProto
{
    #region CMD_SSID_GANG_BAGSC
    public class CMD_SSID_GANG_BAGSC : ProtocolHead
    {
        public uint m_dwSize;
        public short m_stBag_arraylen;
        public PackObj[] m_stBag;
        public CMD_SSID_GANG_BAGSC()
        {
        }

        override public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer stream = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

            stream.PackInt((int)this.m_dwSize);
            stream.PackShort(this.m_stBag_arraylen);
            for (int i = 0; i < this.m_stBag_arraylen; i++)
            {
                PackObj temp = this.m_stBag[i];
                int dwSize = stream.GetCurrentPosition();
                // buffersize is the whole buffer's capacity, so subtracting the absolute position
                // leaves the room still free for this entry; the stream then skips by whatever the
                // entry leaves in dwRestSize, which has to be the number of bytes it wrote.
                int dwRestSize = buffersize - dwSize;
                (temp).Encode(ref buffer, ref dwRestSize, dwSize);
                stream.SetPointOffset(dwRestSize);
            }

            buffersize = stream.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset,0);
        }

        override public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer stream = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            this.m_dwSize = (uint)stream.UnPackInt();
            this.m_stBag_arraylen = stream.UnPackShort();
            // A negative count read from the buffer makes this allocation throw; a zero count
            // gives an empty array and the loop reads no entries.
            this.m_stBag=new PackObj[this.m_stBag_arraylen];
            for (int i = 0; i < this.m_stBag_arraylen; i++)
            {
            int dwOffset = stream.GetCurrentPosition();
            PackObj temp=new PackObj();
            int dwDecodesize = (temp).Decode(ref buffer, dwOffset,tailIndex);
            stream.SetPointOffset(dwDecodesize);
            this.m_stBag[i]=temp;
            }

            int decodesize = stream.GetSize();
            Len = (ushort)(decodesize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0 ,offset);
            return decodesize;
        }
    }
    #endregion
}
