/*
 * Converts a map event to and from a byte buffer: a fixed run of IDs and parameters, then extra
 * data chosen by the event type. Type 10 appends an embedded SimpleRoleBase record, which encodes
 * or decodes itself at the current position and reports its size so the outer cursor can skip it.
 * Type 1 appends a gang ID. Any other type adds nothing. Encode and Decode have to test the same
 * types in the same order for the layout to line up.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class MapEvent
    {
        /// <summary>Bit of MapEventUpdate.m_cType: the event became active.</summary>
        public const byte F_ENABLE = 0x10;
        public ushort m_wEventType;
        public uint m_dwNodeID;
        public uint m_dwEventID;
        public uint m_dwQuestID;
        public uint m_dwBindID;
        public uint m_dwCoef;
        public ushort m_wImportance;
        public ushort m_wPreDrama;
        public ushort m_wPostDrama;
        public uint m_dwParam0;
        public uint m_dwParam1;
        public SimpleRoleBase m_stRole;
        public uint m_dwGangID;
        public MapEvent()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_wEventType);
            buf.PackInt((int)m_dwNodeID);
            buf.PackInt((int)m_dwEventID);
            buf.PackInt((int)m_dwQuestID);
            buf.PackInt((int)m_dwBindID);
            buf.PackInt((int)m_dwCoef);
            buf.PackShort((short)m_wImportance);
            buf.PackShort((short)m_wPreDrama);
            buf.PackShort((short)m_wPostDrama);
            buf.PackInt((int)m_dwParam0);
            buf.PackInt((int)m_dwParam1);
            // With type 10, m_stRole must be set before Encode runs, because it is called
            // directly; its encoder gets the space left after the fixed fields.
            if (m_wEventType == 10)
            {
                int curpos = buf.GetCurrentPosition();
                int opsize = (buffersize - (curpos - startIndex));
                m_stRole.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            // Types 10 and 1 are exclusive, so each event carries at most one of the two extras.
            if (m_wEventType == 1)
            {
                buf.PackInt((int)m_dwGangID);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            // The type is read first because both conditional blocks below depend on it.
            m_wEventType = (ushort)buf.UnPackShort();
            m_dwNodeID = (uint)buf.UnPackInt();
            m_dwEventID = (uint)buf.UnPackInt();
            m_dwQuestID = (uint)buf.UnPackInt();
            m_dwBindID = (uint)buf.UnPackInt();
            m_dwCoef = (uint)buf.UnPackInt();
            m_wImportance = (ushort)buf.UnPackShort();
            m_wPreDrama = (ushort)buf.UnPackShort();
            m_wPostDrama = (ushort)buf.UnPackShort();
            m_dwParam0 = (uint)buf.UnPackInt();
            m_dwParam1 = (uint)buf.UnPackInt();
            if (m_wEventType == 10)
            {
                // A fresh role object is made only for type 10; for other types m_stRole keeps
                // whatever it held before, and m_dwGangID is refreshed only for type 1.
                m_stRole = new SimpleRoleBase();
                int curpos = buf.GetCurrentPosition();
                int opsize = m_stRole.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
            }
            if (m_wEventType == 1)
            {
                m_dwGangID = (uint)buf.UnPackInt();
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
