/*
 * Moves two unsigned 32-bit values between the object and a byte buffer, in a fixed order. Encode
 * reports the bytes written through buffersize, and Decode returns the bytes consumed so that an
 * enclosing message can continue after them.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class MonsterEventResult
    {
        public uint m_dwHpOffset;
        public uint m_dwMaxHp;
        public MonsterEventResult()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackInt((int)m_dwHpOffset);
            buf.PackInt((int)m_dwMaxHp);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_dwHpOffset = (uint)buf.UnPackInt();
            m_dwMaxHp = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
