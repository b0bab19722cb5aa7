/*
 * Packs a soul slot record as a position byte followed by the soul's BaseID as an int, and unpacks
 * the two fields in that order.
 */
using Protocol;

namespace CProto
{
	public class SoulInfo
	{
		public byte m_bPos;	//	武魂位置	
		public uint m_dwSoulID;	//	武魂的BaseID	

		public SoulInfo()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackByte( m_bPos);
			// A BaseID above int.MaxValue still round-trips, because Decode casts the int it reads
			// back to uint.
			_TmpPackBuf.PackInt( (int)m_dwSoulID);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_bPos = ( byte)_TmpUnpackBuf.UnPackByte() ;
			m_dwSoulID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
