/*
 * Lays out two shop records for the wire: a full catalog entry and a time-limited stock entry.
 * Both write their fields strictly in declaration order, mostly as ints, and their decoders read
 * the same sequence back and return how many bytes they consumed. Nothing in the stream names the
 * fields, so any insertion, removal or reordering has to be made identically in Encode and Decode.
 */
using Protocol;


namespace CProto 
{
	/// <summary>
	/// Catalog entry: four ints, two text fields each sent as a short length plus bytes, then
	/// twelve ints.
	/// </summary>
	public class MallItem
	{
		public int m_dwMallId;	//	商品id	
		public int m_dwHot;	//	热销	
		public int m_dwType;	//	1：装备 2:包裹 3:VIP	
		public int m_dwItemId;	//	装备id或包裹id或VIPid	
		public short m_szItemName_arraylen;
		public byte[] m_szItemName;	//	商品名称	
		public short m_szItemDesc_arraylen;
		public byte[] m_szItemDesc;	//	描述	
		public int m_dwDiscountFlag;	//	折扣标志1表示有折扣	
		public int m_dwDiscount;	//	1-100之间的数表示具体折扣	
		public int m_dwDiscountTime;	//	折扣到期时间	
		public int m_dwMoneyType;	//	现金类型:0现金1绑定现金2元宝3礼券	
		public int m_dwBasicValue;	//	物品基本价格	
		public int m_dwReward;	//	物品赠送	
		public int m_dwDaiJinJuan;	//	物品购买可获“代金券”的价值	
		public int m_dwVipLimit;	//	VIP等级限制	
		public int m_dwLimitFlag;	//	0-无限制购买    1-有限制    2-不再出售	
		public int m_dwTotalLimit;	//	全服总共数量限制	
		public int m_dwPesonLimit;	//	个人限购数量	
		public int m_dwLeftCnt;	//	剩余数量	

		public MallItem()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( m_dwMallId);
			_TmpPackBuf.PackInt( m_dwHot);
			_TmpPackBuf.PackInt( m_dwType);
			_TmpPackBuf.PackInt( m_dwItemId);
			// The short length comes before its bytes, and Decode reads exactly that many, so it
			// has to match the array written on the next line.
			_TmpPackBuf.PackShort( m_szItemName_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szItemName);
			_TmpPackBuf.PackShort( m_szItemDesc_arraylen);
			_TmpPackBuf.PackByteArray( ref m_szItemDesc);
			// From here on every field is a plain int, and all values are carried as given, with
			// no range check such as the 1-100 noted for m_dwDiscount.
			_TmpPackBuf.PackInt( m_dwDiscountFlag);
			_TmpPackBuf.PackInt( m_dwDiscount);
			_TmpPackBuf.PackInt( m_dwDiscountTime);
			_TmpPackBuf.PackInt( m_dwMoneyType);
			_TmpPackBuf.PackInt( m_dwBasicValue);
			_TmpPackBuf.PackInt( m_dwReward);
			_TmpPackBuf.PackInt( m_dwDaiJinJuan);
			_TmpPackBuf.PackInt( m_dwVipLimit);
			_TmpPackBuf.PackInt( m_dwLimitFlag);
			_TmpPackBuf.PackInt( m_dwTotalLimit);
			_TmpPackBuf.PackInt( m_dwPesonLimit);
			_TmpPackBuf.PackInt( m_dwLeftCnt);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwMallId = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwHot = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwType = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwItemId = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_szItemName_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szItemName = new byte[m_szItemName_arraylen];
			m_szItemName = _TmpUnpackBuf.UnPackByteArray( m_szItemName_arraylen) ;
			m_szItemDesc_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			m_szItemDesc = new byte[m_szItemDesc_arraylen];
			m_szItemDesc = _TmpUnpackBuf.UnPackByteArray( m_szItemDesc_arraylen) ;
			m_dwDiscountFlag = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwDiscount = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwDiscountTime = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwMoneyType = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwBasicValue = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwReward = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwDaiJinJuan = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwVipLimit = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwLimitFlag = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwTotalLimit = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwPesonLimit = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwLeftCnt = ( int)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Limited-sale entry: seven ints with no length-prefixed parts, so decoding needs nothing from
	/// the stream beyond the seven values in order.
	/// </summary>
	public class MallLimitItem
	{
		public int m_dwMallId;	//	商品id	
		public int m_dwItemId;	//	物品id，包括等级      	
		public int m_dwTotalLimit;	//	全服总共数量限制	
		public int m_dwPesonLimit;	//	个人限购数量	
		public int m_dwLeftCnt;	//	剩余数量	
		public int m_dwStartTime;	//	开始时间	
		public int m_dwEndTime;	//	结束时间	

		public MallLimitItem()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( m_dwMallId);
			_TmpPackBuf.PackInt( m_dwItemId);
			_TmpPackBuf.PackInt( m_dwTotalLimit);
			_TmpPackBuf.PackInt( m_dwPesonLimit);
			_TmpPackBuf.PackInt( m_dwLeftCnt);
			// The start time is written before the end time, and Decode reads them in the same
			// order.
			_TmpPackBuf.PackInt( m_dwStartTime);
			_TmpPackBuf.PackInt( m_dwEndTime);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwMallId = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwItemId = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwTotalLimit = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwPesonLimit = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwLeftCnt = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwStartTime = ( int)_TmpUnpackBuf.UnPackInt() ;
			m_dwEndTime = ( int)_TmpUnpackBuf.UnPackInt() ;
			// The returned size lets an enclosing record step to whatever follows this one.
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
