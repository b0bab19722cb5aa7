/*
 * Converts one slot of a pack to and from a byte buffer: position, object type and object ID,
 * followed by a single embedded record chosen by the type. Type 6 embeds an Item, 7 an Equip and 8
 * a Tattoo, and any other type embeds nothing. The embedded record encodes or decodes itself at
 * the current position and reports its size, which the outer buffer then skips.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class PackObj
    {
        public byte m_bPos;
        public byte m_bObjectType;
        public uint m_dwObjectID;
        public Item m_stItem;
        public Equip m_stEquip;
        public Tattoo m_stTattoo;
        public PackObj()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackByte(m_bPos);
            buf.PackByte(m_bObjectType);
            buf.PackInt((int)m_dwObjectID);
            // For types 6, 7 and 8 the matching field must be non-null, because its Encode is
            // called directly. For example, with type 7 only m_stEquip is written, and m_stItem
            // and m_stTattoo are ignored even if they are set.
            if (m_bObjectType == 6)
            {
                int curpos = buf.GetCurrentPosition();
                int opsize = (buffersize - (curpos - startIndex));
                m_stItem.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            if (m_bObjectType == 7)
            {
                int curpos = buf.GetCurrentPosition();
                int opsize = (buffersize - (curpos - startIndex));
                m_stEquip.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            if (m_bObjectType == 8)
            {
                int curpos = buf.GetCurrentPosition();
                int opsize = (buffersize - (curpos - startIndex));
                m_stTattoo.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_bPos = buf.UnPackByte();
            m_bObjectType = buf.UnPackByte();
            m_dwObjectID = (uint)buf.UnPackInt();
            // Only the record for the decoded type is created; the other two record fields keep
            // their previous references on a reused instance.
            if (m_bObjectType == 6)
            {
                m_stItem = new Item();
                int curpos = buf.GetCurrentPosition();
                int opsize = m_stItem.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
            }
            if (m_bObjectType == 7)
            {
                m_stEquip = new Equip();
                int curpos = buf.GetCurrentPosition();
                int opsize = m_stEquip.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
            }
            if (m_bObjectType == 8)
            {
                m_stTattoo = new Tattoo();
                int curpos = buf.GetCurrentPosition();
                int opsize = m_stTattoo.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
