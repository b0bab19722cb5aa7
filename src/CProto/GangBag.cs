/*
 * Packs a bag record as a size byte, a short element count, then each PackObj encoded back to back
 * with no separator, and unpacks it in the same order. The size byte and the count are written
 * independently, and nothing here ties one to the other.
 */
using Protocol;

namespace CProto
{
	    public class GangBag
    {
        public byte m_bBagSize;	//	背包元素个数	
        /// <summary>
        /// Encode loops over this many entries of m_Bag rather than m_Bag.Length, so the array must
        /// hold at least this many.
        /// </summary>
        public short m_Bag_arraylen;
        public PackObj[] m_Bag;	//	array size[500]允许non-blittable类型内嵌

        public GangBag()
        {
        }

        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer _TmpPackBuf = new TPackBuffer(ref buffer, buffersize, startIndex);

            _TmpPackBuf.PackByte(m_bBagSize);
            _TmpPackBuf.PackShort(m_Bag_arraylen);
            for (int m_Bag_arrayindex = 0; m_Bag_arrayindex < m_Bag_arraylen; ++m_Bag_arrayindex)
            {
                PackObj var_obj = m_Bag[m_Bag_arrayindex];
                int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                // Space left for the nested record is the caller's size less what is already
                // written.
                int remain = buffersize - (_var_pos_offset - startIndex);
                var_obj.Encode(ref buffer, ref remain, _var_pos_offset);
                // The nested Encode replaces remain with the bytes it actually wrote; passing that
                // to SetPointOffset moves the outer cursor past the element so the next one starts
                // right after it.
                _TmpPackBuf.SetPointOffset(remain);
            }
            buffersize = _TmpPackBuf.GetSize();
        }

        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer _TmpUnpackBuf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

            m_bBagSize = (byte)_TmpUnpackBuf.UnPackByte();
            m_Bag_arraylen = (short)_TmpUnpackBuf.UnPackShort();
            // Decode always builds a new array here, and each element's Decode returns its own
            // size, which becomes the step for the outer cursor, so elements are located only by
            // walking them in sequence.
            m_Bag = new PackObj[m_Bag_arraylen];
            for (int m_Bag_arrayindex = 0; m_Bag_arrayindex < m_Bag_arraylen; ++m_Bag_arrayindex)
            {
                int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
                PackObj var_obj = new PackObj();
                int iOffset = var_obj.Decode(ref buffer, _var_pos_offset, tailIndex);
                _TmpUnpackBuf.SetPointOffset(iOffset);
                m_Bag[m_Bag_arrayindex] = var_obj;
            }
            int iSize = _TmpUnpackBuf.GetSize();
            return iSize;

        }
    }
}
