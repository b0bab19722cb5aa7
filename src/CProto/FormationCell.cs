using UnityEngine;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Converts one formation slot, made of two bytes and a 32-bit role ID, to and from a byte
    /// buffer in a fixed order. Each method reports its size so that Formation can step through its
    /// list of cells.
    /// </summary>
    public class FormationCell
    {
        public byte m_bLoc;
        public byte m_bUnlocked;
        public uint m_dwRoleID;
        public FormationCell()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackByte(m_bLoc);
            buf.PackByte(m_bUnlocked);
            buf.PackInt((int)m_dwRoleID);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            // These reads must stay in the same order as the packs in Encode, because the layout
            // carries no tags.
            m_bLoc = buf.UnPackByte();
            m_bUnlocked = buf.UnPackByte();
            m_dwRoleID = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
