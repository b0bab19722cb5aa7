/*
 * Converts one player entry, made of a length-prefixed name, a 32-bit count and a 16-bit value, to
 * and from a byte buffer. Encode and Decode use the same field order, and each one reports its
 * size so that an enclosing list can advance its cursor from one entry to the next.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class CrystalDungeonPlayer
    {
        /// <summary>
        /// Must match m_szName.Length, because Encode packs the two separately and Decode reads
        /// back exactly this many name bytes.
        /// </summary>
        public short m_szName_arraylen;
        public byte[] m_szName;
        public uint m_dwMineCoin;
        public ushort m_wStreak;
        public CrystalDungeonPlayer()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort(m_szName_arraylen);
            buf.PackByteArray(ref m_szName);
            buf.PackInt((int)m_dwMineCoin);
            buf.PackShort((short)m_wStreak);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_szName_arraylen = buf.UnPackShort();
            m_szName = new byte[m_szName_arraylen];
            m_szName = buf.UnPackByteArray((int)m_szName_arraylen);
            m_dwMineCoin = (uint)buf.UnPackInt();
            m_wStreak = (ushort)buf.UnPackShort();
            int size = buf.GetSize();
            return size;
        }
    }
}
