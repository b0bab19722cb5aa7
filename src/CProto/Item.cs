/*
 * Converts an item record with a fixed layout to and from a byte buffer: a 16-bit base ID, two
 * single bytes and three 32-bit values. Encode reports the bytes written through buffersize, and
 * Decode returns the bytes consumed. PackObj embeds this record when its object type is 6.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class Item
    {
        public ushort m_wBaseID;
        public byte m_bCount;
        public byte m_bMask;
        public uint m_iLTimeFlag;
        public uint m_iStartTime;
        public uint m_iLastTime;
        public Item()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_wBaseID);
            buf.PackByte(m_bCount);
            buf.PackByte(m_bMask);
            // The three 32-bit fields go out as ints; the casts keep every bit, so values above
            // int.MaxValue come back unchanged through Decode's uint casts.
            buf.PackInt((int)m_iLTimeFlag);
            buf.PackInt((int)m_iStartTime);
            buf.PackInt((int)m_iLastTime);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_wBaseID = (ushort)buf.UnPackShort();
            m_bCount = buf.UnPackByte();
            m_bMask = buf.UnPackByte();
            m_iLTimeFlag = (uint)buf.UnPackInt();
            m_iStartTime = (uint)buf.UnPackInt();
            m_iLastTime = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
