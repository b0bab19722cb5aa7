/*
 * Moves two unsigned 32-bit values between the object and a byte buffer, in a fixed order.
 * WorldBossDungeonRefresh uses it both for each list entry and for the caller's own record, and
 * relies on the size each method reports to step past it.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class WorldBossDungeonSettle
    {
        public uint m_dwGoldCoin;
        public uint m_dwMineCoin;
        public WorldBossDungeonSettle()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackInt((int)m_dwGoldCoin);
            buf.PackInt((int)m_dwMineCoin);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_dwGoldCoin = (uint)buf.UnPackInt();
            m_dwMineCoin = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
