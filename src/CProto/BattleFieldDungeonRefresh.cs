/*
 * Converts a battlefield refresh message between an object and a byte buffer, using a leading
 * reason byte to choose which group of optional fields is present. Encode writes the reason, then
 * only the fields of the matching group, then a gang ID and a length-prefixed name that are always
 * present. Decode reads the same layout in the same order and returns the bytes consumed. Any
 * change to the field order or to a reason test must be made in both methods, or every field after
 * it will be read from the wrong offset.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class BattleFieldDungeonRefresh
    {
        /// <summary>
        /// Chooses the groups: 0 gives both gang IDs, 1 gives provision, contribution1 and copper1,
        /// 2 gives win and contribution2, 3 gives contribution3 and copper3, 4 gives fortress state
        /// and 6 gives castle state; 5 or any value above 6 adds none of them.
        /// </summary>
        public byte m_bReason;
        public uint m_dwDefendGang;
        public uint m_dwAttackGang;
        public ushort m_wProvision;
        public ushort m_wContribution1;
        public ushort m_wCopper1;
        public byte m_bWin;
        public ushort m_wContribution2;
        public ushort m_wContribution3;
        public ushort m_wCopper3;
        public byte m_bFortressState;
        public byte m_bCastleState;
        public uint m_dwGang;
        /// <summary>
        /// Written separately from m_szName, so it must equal the number of name bytes packed,
        /// because Decode reads back exactly this many bytes.
        /// </summary>
        public short m_szName_arraylen;
        public byte[] m_szName;
        public BattleFieldDungeonRefresh()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackByte(m_bReason);
            // The uint-to-int cast keeps all 32 bits, so a gang ID such as 4000000000 goes out as
            // a negative int and Decode's uint cast restores it.
            if (m_bReason == (byte)0)
            {
                buf.PackInt((int)m_dwDefendGang);
            }
            if (m_bReason == (byte)0)
            {
                buf.PackInt((int)m_dwAttackGang);
            }
            if (m_bReason == (byte)1)
            {
                buf.PackShort((short)m_wProvision);
            }
            if (m_bReason == (byte)1)
            {
                buf.PackShort((short)m_wContribution1);
            }
            if (m_bReason == (byte)1)
            {
                buf.PackShort((short)m_wCopper1);
            }
            if (m_bReason == (byte)2)
            {
                buf.PackByte(m_bWin);
            }
            if (m_bReason == (byte)2)
            {
                buf.PackShort((short)m_wContribution2);
            }
            if (m_bReason == (byte)3)
            {
                buf.PackShort((short)m_wContribution3);
            }
            if (m_bReason == (byte)3)
            {
                buf.PackShort((short)m_wCopper3);
            }
            if (m_bReason == (byte)4)
            {
                buf.PackByte(m_bFortressState);
            }
            if (m_bReason == (byte)6)
            {
                buf.PackByte(m_bCastleState);
            }
            // Written for every reason, so the gang ID and name always come right after whichever
            // group was chosen.
            buf.PackInt((int)m_dwGang);
            buf.PackShort(m_szName_arraylen);
            buf.PackByteArray(ref m_szName);
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            // The reason has to be read first because every later test depends on it; fields
            // outside the chosen group are left untouched, so a reused instance keeps their old
            // values.
            m_bReason = buf.UnPackByte();
            if (m_bReason == (byte)0)
            {
                m_dwDefendGang = (uint)buf.UnPackInt();
            }
            if (m_bReason == (byte)0)
            {
                m_dwAttackGang = (uint)buf.UnPackInt();
            }
            if (m_bReason == (byte)1)
            {
                m_wProvision = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)1)
            {
                m_wContribution1 = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)1)
            {
                m_wCopper1 = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)2)
            {
                m_bWin = buf.UnPackByte();
            }
            if (m_bReason == (byte)2)
            {
                m_wContribution2 = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)3)
            {
                m_wContribution3 = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)3)
            {
                m_wCopper3 = (ushort)buf.UnPackShort();
            }
            if (m_bReason == (byte)4)
            {
                m_bFortressState = buf.UnPackByte();
            }
            if (m_bReason == (byte)6)
            {
                m_bCastleState = buf.UnPackByte();
            }
            m_dwGang = (uint)buf.UnPackInt();
            m_szName_arraylen = buf.UnPackShort();
            // A length field above 32767 is read back as a negative short, and allocating an array
            // of negative size throws.
            m_szName = new byte[m_szName_arraylen];
            m_szName = buf.UnPackByteArray((int)m_szName_arraylen);
            int size = buf.GetSize();
            return size;
        }
    }
}
