/*
 * Serializes a role's bag with the same layout as GangBag: a size byte, a short count, then that
 * many PackObj records back to back. Decode rebuilds a fresh array every time, replacing any
 * earlier contents.
 */
using Protocol;

namespace CProto
{
	public class RoleBag
	{
		public byte m_bBagSize;	//	背包元素个数	
		public short m_Bag_arraylen;
		public PackObj[] m_Bag;	//	array size[500]允许non-blittable类型内嵌

		public RoleBag()
		{
		}

		public void Encode(ref byte[] buffer,ref int buffersize,int startIndex )
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackByte( m_bBagSize);
			_TmpPackBuf.PackShort( m_Bag_arraylen);
			// Each of the first m_Bag_arraylen entries must exist and be non-null, or the loop
			// throws.
			for(int m_Bag_arrayindex = 0; m_Bag_arrayindex < m_Bag_arraylen; ++m_Bag_arrayindex)
			{
				PackObj var_obj =  m_Bag[m_Bag_arrayindex];
                int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                // Space offered to each element shrinks as earlier elements are written, and the
                // element's Encode overwrites remain with the size it actually used.
                int remain = buffersize - (_var_pos_offset - startIndex);
                var_obj.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_bBagSize = ( byte)_TmpUnpackBuf.UnPackByte() ;
			m_Bag_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_Bag= new PackObj[m_Bag_arraylen] ;
			for(int m_Bag_arrayindex = 0; m_Bag_arrayindex < m_Bag_arraylen; ++m_Bag_arrayindex)
			{
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				PackObj var_obj = new PackObj() ;
				int iOffset = var_obj.Decode(ref buffer, _var_pos_offset, tailIndex );
                _TmpUnpackBuf.SetPointOffset(iOffset);
				m_Bag[m_Bag_arrayindex] = var_obj;
			}
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
