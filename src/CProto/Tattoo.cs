/*
 * Converts a tattoo record with a fixed layout to and from a byte buffer: a 16-bit base ID, two
 * bytes and three 32-bit values. Each method reports its size, which lets PackObj move past it
 * when its object type is 8.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class Tattoo
    {
        public ushort m_wBaseID;
        public byte m_bMask;
        public byte m_bLevel;
        public uint m_dwSoulforce;
        public uint m_dwCapacity;
        public uint m_dwUpgradeNeeded;
        public Tattoo()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_wBaseID);
            buf.PackByte(m_bMask);
            buf.PackByte(m_bLevel);
            // The order here must match Decode exactly, because the record carries no field tags
            // or lengths.
            buf.PackInt((int)m_dwSoulforce);
            buf.PackInt((int)m_dwCapacity);
            buf.PackInt((int)m_dwUpgradeNeeded);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_wBaseID = (ushort)buf.UnPackShort();
            m_bMask = buf.UnPackByte();
            m_bLevel = buf.UnPackByte();
            m_dwSoulforce = (uint)buf.UnPackInt();
            m_dwCapacity = (uint)buf.UnPackInt();
            m_dwUpgradeNeeded = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
