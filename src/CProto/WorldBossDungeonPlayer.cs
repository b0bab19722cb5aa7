/*
 * Converts one ranking entry, made of a length-prefixed name, a 32-bit damage value and a 16-bit
 * ratio, to and from a byte buffer. Each method reports its size so that WorldBossDungeonRefresh
 * can step through its list of players.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class WorldBossDungeonPlayer
    {
        /// <summary>
        /// Must equal m_szName.Length, because Encode packs the count and the bytes separately, and
        /// Decode reads back exactly this many name bytes.
        /// </summary>
        public short m_szName_arraylen;
        public byte[] m_szName;
        public uint m_dwDamage;
        public ushort m_wRatio;
        public WorldBossDungeonPlayer()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort(m_szName_arraylen);
            buf.PackByteArray(ref m_szName);
            buf.PackInt((int)m_dwDamage);
            buf.PackShort((short)m_wRatio);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_szName_arraylen = buf.UnPackShort();
            m_szName = new byte[m_szName_arraylen];
            m_szName = buf.UnPackByteArray((int)m_szName_arraylen);
            m_dwDamage = (uint)buf.UnPackInt();
            m_wRatio = (ushort)buf.UnPackShort();
            int size = buf.GetSize();
            return size;
        }
    }
}
