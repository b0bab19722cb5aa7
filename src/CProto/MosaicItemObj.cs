using UnityEngine;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Converts one inlay entry of an Equip record to and from a byte buffer: a 32-bit ID, a 16-bit
    /// attribute, a signed 32-bit value and a lock byte. The size each method reports lets Equip
    /// move on to the next entry in its list.
    /// </summary>
    public class MosaicItemObj
    {
        public uint m_dwObjID;
        public ushort m_wAttr;
        /// <summary>
        /// Although named with w, this is a signed int and is packed as a full int, so negative
        /// values survive the round trip.
        /// </summary>
        public int m_wAttrAddValue;
        public byte m_cLock;
        public MosaicItemObj()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackInt((int)m_dwObjID);
            buf.PackShort((short)m_wAttr);
            buf.PackInt((int)m_wAttrAddValue);
            buf.PackByte(m_cLock);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_dwObjID = (uint)buf.UnPackInt();
            m_wAttr = (ushort)buf.UnPackShort();
            m_wAttrAddValue = (int)buf.UnPackInt();
            m_cLock = buf.UnPackByte();
            int size = buf.GetSize();
            return size;
        }
    }
}
