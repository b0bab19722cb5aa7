/*
 * Converts a boss dungeon refresh to and from a byte buffer, using a leading settle byte to switch
 * between two layouts. With 0 only two 32-bit income values follow. With 1 the message carries a
 * counted player list, the caller's damage and rank, a counted settlement list, the caller's own
 * settlement record, a length-prefixed name and a type byte. Nested records encode or decode
 * themselves at the current position and report their size so the outer cursor can skip them. Any
 * other settle value carries only the settle byte.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class WorldBossDungeonRefresh
    {
        /// <summary>
        /// Selects the layout: 0 for the running totals, 1 for the final settlement; for example, 2
        /// makes Encode write one byte and nothing else.
        /// </summary>
        public byte m_bSettle;
        public uint m_dwGold;
        public uint m_dwExtraIncome;
        public short m_players_arraylen;
        public WorldBossDungeonPlayer[] m_players;
        public uint m_dwMyDamage;
        public ushort m_wMyRank;
        public short m_settlement_arraylen;
        public WorldBossDungeonSettle[] m_settlement;
        public WorldBossDungeonSettle m_mySettlement;
        public short m_szFinalStrike_arraylen;
        public byte[] m_szFinalStrike;
        public byte m_cBossType;
        public WorldBossDungeonRefresh()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackByte(m_bSettle);
            if (m_bSettle == (byte)0)
            {
                buf.PackInt((int)m_dwGold);
            }
            if (m_bSettle == (byte)0)
            {
                buf.PackInt((int)m_dwExtraIncome);
            }
            // The count is packed right before the players, and m_players must hold at least that
            // many non-null entries, because the loop indexes by the count.
            if (m_bSettle == (byte)1)
            {
                buf.PackShort(m_players_arraylen);
                for (int i = 0; i < m_players_arraylen; i++)
                {
                    WorldBossDungeonPlayer cur = m_players[i];
                    int curpos = buf.GetCurrentPosition();
                    // Remaining capacity is buffersize, counted from startIndex, less what is
                    // already written.
                    int opsize = (buffersize - (curpos - startIndex));
                    cur.Encode(ref buffer, ref opsize, curpos);
                    buf.SetPointOffset(opsize);
                }
            }
            if (m_bSettle == (byte)1)
            {
                buf.PackInt((int)m_dwMyDamage);
            }
            if (m_bSettle == (byte)1)
            {
                buf.PackShort((short)m_wMyRank);
            }
            if (m_bSettle == (byte)1)
            {
                buf.PackShort(m_settlement_arraylen);
                for (int i = 0; i < m_settlement_arraylen; i++)
                {
                    WorldBossDungeonSettle cur = m_settlement[i];
                    int curpos = buf.GetCurrentPosition();
                    int opsize = (buffersize - (curpos - startIndex));
                    cur.Encode(ref buffer, ref opsize, curpos);
                    buf.SetPointOffset(opsize);
                }
            }
            // m_mySettlement must be set when settling, because its Encode is called directly; it
            // has no count prefix because exactly one record is expected.
            if (m_bSettle == (byte)1)
            {
                int curpos = buf.GetCurrentPosition();
                int opsize = (buffersize - (curpos - startIndex));
                m_mySettlement.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            // The name count is packed separately from the bytes, so it must equal
            // m_szFinalStrike.Length for Decode to read the right number back.
            if (m_bSettle == (byte)1)
            {
                buf.PackShort(m_szFinalStrike_arraylen);
                buf.PackByteArray(ref m_szFinalStrike);
            }
            if (m_bSettle == (byte)1)
            {
                buf.PackByte(m_cBossType);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            // The settle byte has to be read first since every block below depends on it; fields
            // of the other layout are not assigned, so a reused instance keeps their old values.
            m_bSettle = buf.UnPackByte();
            if (m_bSettle == (byte)0)
            {
                m_dwGold = (uint)buf.UnPackInt();
            }
            if (m_bSettle == (byte)0)
            {
                m_dwExtraIncome = (uint)buf.UnPackInt();
            }
            if (m_bSettle == (byte)1)
            {
                m_players_arraylen = buf.UnPackShort();
                // A count of zero yields an empty array; a count read back as negative makes this
                // allocation throw.
                m_players = new WorldBossDungeonPlayer[m_players_arraylen];
                for (int i = 0; i < m_players_arraylen; i++)
                {
                    int curpos = buf.GetCurrentPosition();
                    WorldBossDungeonPlayer cur = new WorldBossDungeonPlayer();
                    int opsize = cur.Decode(ref buffer, curpos, tailIndex);
                    buf.SetPointOffset(opsize);
                    m_players[i] = cur;
                }
            }
            if (m_bSettle == (byte)1)
            {
                m_dwMyDamage = (uint)buf.UnPackInt();
            }
            if (m_bSettle == (byte)1)
            {
                m_wMyRank = (ushort)buf.UnPackShort();
            }
            if (m_bSettle == (byte)1)
            {
                m_settlement_arraylen = buf.UnPackShort();
                m_settlement = new WorldBossDungeonSettle[m_settlement_arraylen];
                for (int i = 0; i < m_settlement_arraylen; i++)
                {
                    int curpos = buf.GetCurrentPosition();
                    WorldBossDungeonSettle cur = new WorldBossDungeonSettle();
                    int opsize = cur.Decode(ref buffer, curpos, tailIndex);
                    buf.SetPointOffset(opsize);
                    m_settlement[i] = cur;
                }
            }
            if (m_bSettle == (byte)1)
            {
                // A fresh record is created for each decode with settle 1, and it reads up to the
                // same tailIndex as the outer message.
                m_mySettlement = new WorldBossDungeonSettle();
                int curpos = buf.GetCurrentPosition();
                int opsize = m_mySettlement.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
            }
            if (m_bSettle == (byte)1)
            {
                m_szFinalStrike_arraylen = buf.UnPackShort();
                m_szFinalStrike = new byte[m_szFinalStrike_arraylen];
                m_szFinalStrike = buf.UnPackByteArray((int)m_szFinalStrike_arraylen);
            }
            if (m_bSettle == (byte)1)
            {
                m_cBossType = buf.UnPackByte();
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
