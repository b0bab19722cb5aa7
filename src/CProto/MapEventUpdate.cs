/*
 * Converts a map event change to and from a byte buffer, where the leading type byte is a bit mask
 * saying which optional fields follow the event ID. Bit 1 adds node ID and move type, bit 2 adds
 * the two parameters, bit 4 adds the bind ID and bit 8 adds the extra value. Decode reads the mask
 * first and then the same fields in the same order, returning the bytes consumed.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class MapEventUpdate
    {
        public byte m_cType;
        public uint m_dwEventID;
        public uint m_dwNodeID;
        public uint m_dwMoveType;
        public uint m_dwParam0;
        public uint m_dwParam1;
        public uint m_dwBindID;
        public uint m_dwExtra;
        public MapEventUpdate()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackByte(m_cType);
            buf.PackInt((int)m_dwEventID);
            // The bits are tested on their own, so they combine: m_cType 5 writes the node ID,
            // move type and bind ID after the event ID. Bits above 8, such as 0x10, add no field,
            // so 0x10 alone writes only the type byte and the event ID.
            if ((byte)(m_cType & (byte)1) != 0)
            {
                buf.PackInt((int)m_dwNodeID);
            }
            if ((byte)(m_cType & (byte)1) != 0)
            {
                buf.PackInt((int)m_dwMoveType);
            }
            if ((byte)(m_cType & (byte)2) != 0)
            {
                buf.PackInt((int)m_dwParam0);
            }
            if ((byte)(m_cType & (byte)2) != 0)
            {
                buf.PackInt((int)m_dwParam1);
            }
            if ((byte)(m_cType & (byte)4) != 0)
            {
                buf.PackInt((int)m_dwBindID);
            }
            if ((byte)(m_cType & (byte)8) != 0)
            {
                buf.PackInt((int)m_dwExtra);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            // Fields whose bit is clear are not assigned, so a reused instance keeps their values
            // from an earlier decode.
            m_cType = buf.UnPackByte();
            m_dwEventID = (uint)buf.UnPackInt();
            if ((byte)(m_cType & (byte)1) != 0)
            {
                m_dwNodeID = (uint)buf.UnPackInt();
            }
            if ((byte)(m_cType & (byte)1) != 0)
            {
                m_dwMoveType = (uint)buf.UnPackInt();
            }
            if ((byte)(m_cType & (byte)2) != 0)
            {
                m_dwParam0 = (uint)buf.UnPackInt();
            }
            if ((byte)(m_cType & (byte)2) != 0)
            {
                m_dwParam1 = (uint)buf.UnPackInt();
            }
            if ((byte)(m_cType & (byte)4) != 0)
            {
                m_dwBindID = (uint)buf.UnPackInt();
            }
            if ((byte)(m_cType & (byte)8) != 0)
            {
                m_dwExtra = (uint)buf.UnPackInt();
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
