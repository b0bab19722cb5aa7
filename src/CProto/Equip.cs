/*
 * Converts an equipment record, followed by a counted list of MosaicItemObj entries, to and from a
 * byte buffer. Encode writes the fixed fields and the count, then has each entry encode itself at
 * the current position and skips the bytes it wrote. Decode mirrors this: it builds a fresh entry
 * for each slot, lets it decode from the current position and advances by the size it returns.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class Equip
    {
        public ushort m_wBaseID;
        public byte m_bMask;
        public byte m_bCurForgeLv;
        public short m_stMosaicItems_arraylen;
        public MosaicItemObj[] m_stMosaicItems;
        public Equip()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_wBaseID);
            buf.PackByte(m_bMask);
            buf.PackByte(m_bCurForgeLv);
            buf.PackShort(m_stMosaicItems_arraylen);
            // The count drives the loop, so m_stMosaicItems must hold at least this many non-null
            // entries; a count of zero writes no entries.
            for (int i = 0; i < m_stMosaicItems_arraylen; i++)
            {
                MosaicItemObj cur = m_stMosaicItems[i];
                int curpos = buf.GetCurrentPosition();
                // Space left for the entry: with buffersize 100, startIndex 10 and curpos 16,
                // opsize is 94.
                int opsize = (buffersize - (curpos - startIndex));
                cur.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_wBaseID = (ushort)buf.UnPackShort();
            m_bMask = buf.UnPackByte();
            m_bCurForgeLv = buf.UnPackByte();
            m_stMosaicItems_arraylen = buf.UnPackShort();
            m_stMosaicItems = new MosaicItemObj[m_stMosaicItems_arraylen];
            for (int i = 0; i < m_stMosaicItems_arraylen; i++)
            {
                int curpos = buf.GetCurrentPosition();
                MosaicItemObj cur = new MosaicItemObj();
                // Each entry gets the same tailIndex as the outer record and returns the bytes it
                // consumed, which moves the outer cursor to the next entry.
                int opsize = cur.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
                m_stMosaicItems[i] = cur;
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
