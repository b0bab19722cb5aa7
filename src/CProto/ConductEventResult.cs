/*
 * Moves one unsigned 32-bit value between the object and a byte buffer. Encode packs it at
 * startIndex and reports the bytes written through buffersize; Decode reads it back and returns
 * the bytes consumed so a caller can move past it.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class ConductEventResult
    {
        public uint m_dwMineCoin;
        public ConductEventResult()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackInt((int)m_dwMineCoin);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_dwMineCoin = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
