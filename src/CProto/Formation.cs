/*
 * Converts a formation, made of an ID, a level and a counted list of FormationCell entries, to and
 * from a byte buffer. Each cell encodes or decodes itself at the outer buffer's current position
 * and reports its size, which the outer buffer then skips. The count is written just before the
 * cells, so Decode knows how many cell objects to create.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    public class Formation
    {
        public ushort m_wFormationID;
        public ushort m_wFormationLevel;
        public short m_formationCells_arraylen;
        public FormationCell[] m_formationCells;
        public Formation()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer buf = new TPackBuffer(ref buffer, buffersize, startIndex);
            buf.PackShort((short)m_wFormationID);
            buf.PackShort((short)m_wFormationLevel);
            buf.PackShort(m_formationCells_arraylen);
            // m_formationCells must have at least m_formationCells_arraylen entries, since the
            // loop indexes it by the count and not by the array's length.
            for (int i = 0; i < m_formationCells_arraylen; i++)
            {
                FormationCell cur = m_formationCells[i];
                int curpos = buf.GetCurrentPosition();
                // Each cell is given the space left after what is already written, then the outer
                // cursor skips the bytes it wrote.
                int opsize = (buffersize - (curpos - startIndex));
                cur.Encode(ref buffer, ref opsize, curpos);
                buf.SetPointOffset(opsize);
            }
            buffersize = buf.GetSize();
            return;
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer buf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);
            m_wFormationID = (ushort)buf.UnPackShort();
            m_wFormationLevel = (ushort)buf.UnPackShort();
            m_formationCells_arraylen = buf.UnPackShort();
            m_formationCells = new FormationCell[m_formationCells_arraylen];
            for (int i = 0; i < m_formationCells_arraylen; i++)
            {
                int curpos = buf.GetCurrentPosition();
                FormationCell cur = new FormationCell();
                // Each new cell reads from the current position up to the same tailIndex, and the
                // size it returns moves the cursor past it, so cells are read back in the order
                // they were written.
                int opsize = cur.Decode(ref buffer, curpos, tailIndex);
                buf.SetPointOffset(opsize);
                m_formationCells[i] = cur;
            }
            int size = buf.GetSize();
            return size;
        }
    }
}
