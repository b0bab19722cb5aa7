/*
 * Serializes a type byte followed by a counted list of PackObj records into a shared byte buffer,
 * and reads them back in the same order. Encode writes the count as a short and then lets each
 * element encode itself in place, moving the outer cursor by the size that element reports. Decode
 * mirrors this walk, so any change to field order has to be made in both methods.
 */
using Protocol;


namespace CProto
{
	public class CHANGE_CONTAINER
	{
		public byte m_bType;	//	容器类型	
		/// <summary>
		/// Count written to the wire; Encode reads this many entries from m_Container, so the array
		/// must hold at least that many non-null elements.
		/// </summary>
		public short m_Container_arraylen;
		public PackObj[] m_Container;	//	array size[200]允许non-blittable类型内嵌

		public CHANGE_CONTAINER()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackByte( m_bType);
			_TmpPackBuf.PackShort( m_Container_arraylen);
			for(int m_Container_arrayindex = 0; m_Container_arrayindex < m_Container_arraylen; ++m_Container_arrayindex)
			{
				PackObj var_obj =  m_Container[m_Container_arrayindex];
                int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                // With startIndex 10, buffersize 100 and the cursor at 13, the element is offered
                // 100 - 3 = 97 bytes.
                int remain = buffersize - (_var_pos_offset - startIndex);
                var_obj.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_bType = ( byte)_TmpUnpackBuf.UnPackByte() ;
			m_Container_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			// A negative count read from the buffer makes this allocation throw; a count of zero
			// gives an empty array and skips the loop.
			m_Container= new PackObj[m_Container_arraylen] ;
			for(int m_Container_arrayindex = 0; m_Container_arrayindex < m_Container_arraylen; ++m_Container_arrayindex)
			{
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				PackObj var_obj = new PackObj() ;
				int iOffset = var_obj.Decode(ref buffer, _var_pos_offset, tailIndex );
                _TmpUnpackBuf.SetPointOffset(iOffset);
				m_Container[m_Container_arrayindex] = var_obj;
			}
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
