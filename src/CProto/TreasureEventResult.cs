/*
 * Converts a reward result with a fixed layout to and from a byte buffer: a 16-bit cost value, six
 * 32-bit amounts, four pairs of a base ID and a count, then two more 32-bit values. Nothing is
 * conditional, so every field is always written, and Encode and Decode only need to keep the same
 * order. The reported size lets a caller continue after the record.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class TreasureEventResult
    {
        /// <summary>
        /// Despite its dw prefix, this is a ushort and is packed as a short, so only 16 bits go on
        /// the wire.
        /// </summary>
        public ushort m_dwCostItem;
        public uint m_dwCopper;
        public uint m_dwGold;
        public uint m_dwReputation;
        public uint m_dwContribution;
        public uint m_dwExp;
        public uint m_dwClover;
        public ushort m_wBaseID0;
        public byte m_bCount0;
        public ushort m_wBaseID1;
        public byte m_bCount1;
        public ushort m_wBaseID2;
        public byte m_bCount2;
        public ushort m_wBaseID3;
        public byte m_bCount3;
        public uint m_dwMonsterGroupID;
        public uint m_dwPlayerRank;
        public TreasureEventResult()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_dwCostItem);
            buf.PackInt((int)m_dwCopper);
            buf.PackInt((int)m_dwGold);
            buf.PackInt((int)m_dwReputation);
            buf.PackInt((int)m_dwContribution);
            buf.PackInt((int)m_dwExp);
            buf.PackInt((int)m_dwClover);
            // The four reward slots are fixed; an unused slot is still written with whatever
            // values it holds, and a ushort ID such as 65535 goes out as short -1 and is read back
            // as 65535.
            buf.PackShort((short)m_wBaseID0);
            buf.PackByte(m_bCount0);
            buf.PackShort((short)m_wBaseID1);
            buf.PackByte(m_bCount1);
            buf.PackShort((short)m_wBaseID2);
            buf.PackByte(m_bCount2);
            buf.PackShort((short)m_wBaseID3);
            buf.PackByte(m_bCount3);
            // These two come after all four slots, so adding or removing a slot shifts where they
            // are read.
            buf.PackInt((int)m_dwMonsterGroupID);
            buf.PackInt((int)m_dwPlayerRank);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_dwCostItem = (ushort)buf.UnPackShort();
            m_dwCopper = (uint)buf.UnPackInt();
            m_dwGold = (uint)buf.UnPackInt();
            m_dwReputation = (uint)buf.UnPackInt();
            m_dwContribution = (uint)buf.UnPackInt();
            m_dwExp = (uint)buf.UnPackInt();
            m_dwClover = (uint)buf.UnPackInt();
            m_wBaseID0 = (ushort)buf.UnPackShort();
            m_bCount0 = buf.UnPackByte();
            m_wBaseID1 = (ushort)buf.UnPackShort();
            m_bCount1 = buf.UnPackByte();
            m_wBaseID2 = (ushort)buf.UnPackShort();
            m_bCount2 = buf.UnPackByte();
            m_wBaseID3 = (ushort)buf.UnPackShort();
            m_bCount3 = buf.UnPackByte();
            m_dwMonsterGroupID = (uint)buf.UnPackInt();
            m_dwPlayerRank = (uint)buf.UnPackInt();
            int size = buf.GetSize();
            return size;
        }
    }
}
