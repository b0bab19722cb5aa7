/*
 * Converts a store purchase entry between fields and bytes: three ints, then four byte strings,
 * each preceded by its own short length. Encode and Decode walk the fields in the same fixed
 * order. Decode returns the number of bytes it consumed so that a caller can find whatever
 * follows.
 */
using Protocol;

namespace CProto
{
	public class IAPItem
	{
		public int m_wItemID;	//	商品id	
		public int m_dwPrice;	//	价格	
		public int m_dwGold;	//	元宝数	
		/// <summary>
		/// Each _arraylen field is sent separately from its array; Decode reads exactly that many
		/// bytes back, so it must equal the number of bytes PackByteArray writes for the array.
		/// </summary>
		public short m_szDiscount_arraylen;
		public byte[] m_szDiscount;	//	经营码限制	
		public short m_szItemName_arraylen;
		public byte[] m_szItemName;	//	商品名称	
		public short m_szIAPId_arraylen;
		public byte[] m_szIAPId;	//	IAP	
		public short m_szIcon_arraylen;
		public byte[] m_szIcon;	//	图标名称	

		public IAPItem()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( m_wItemID);
			_TmpPackBuf.PackInt( m_dwPrice);
			_TmpPackBuf.PackInt( m_dwGold);
			_TmpPackBuf.PackShort( m_szDiscount_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szDiscount);
			_TmpPackBuf.PackShort( m_szItemName_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szItemName);
			_TmpPackBuf.PackShort( m_szIAPId_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szIAPId);
			_TmpPackBuf.PackShort( m_szIcon_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szIcon);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_wItemID = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwPrice = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwGold = ( int)_TmpUnpackBuf.UnPackInt() ;
			// Each length is read before its bytes; a length of zero asks for no bytes, and the
			// next short follows immediately.
			m_szDiscount_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szDiscount = new byte[m_szDiscount_arraylen];
			m_szDiscount = _TmpUnpackBuf.UnPackByteArray( m_szDiscount_arraylen) ;
			m_szItemName_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szItemName = new byte[m_szItemName_arraylen];
			m_szItemName = _TmpUnpackBuf.UnPackByteArray( m_szItemName_arraylen) ;
			m_szIAPId_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szIAPId = new byte[m_szIAPId_arraylen];
			m_szIAPId = _TmpUnpackBuf.UnPackByteArray( m_szIAPId_arraylen) ;
			m_szIcon_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szIcon = new byte[m_szIcon_arraylen];
			m_szIcon = _TmpUnpackBuf.UnPackByteArray( m_szIcon_arraylen) ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
