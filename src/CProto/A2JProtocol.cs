/*
 * Defines payment order and confirmation messages as ProtocolHead subclasses, each turning its
 * public fields into bytes and back. Encode packs the fields from startIndex + 7, sets Len to the
 * packed size plus 7, and then calls base.Encode with headIndex 7 and offset 0. Decode unpacks the
 * same fields in the same order from startIndex + 7, sets Len the same way, passes the range 0 to
 * 7 to base.Decode, and returns only the body size. Each byte array travels as an Int16 count
 * followed by the array, and the caller keeps each public count in step with its array. The #undef
 * DEBUG line removes that symbol for this file only.
 */
#undef DEBUG
using System;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Carries four Int32 values and no counted arrays, so its body size depends only on what
    /// PackInt writes for each value.
    /// </summary>
    public class CMD_TRADE_PP_CONFIRMCS : ProtocolHead
    {
        /// <summary>
        /// The order id is an int in this message, while the later messages carry order ids as
        /// counted byte arrays.
        /// </summary>
        public int m_dwOrderId;															// 订单ID
        public int m_dwZoneId;															// 区服
        public int m_dwRoleId;															// 角色ID
        public int m_dwAmount;															// 订单金额
        public CMD_TRADE_PP_CONFIRMCS()
            : base()
        {
        }
        /// <summary>
        /// Packs the body first and the header last, because Len can only be known once the body
        /// has been packed. buffersize goes in as the value handed to TPackBuffer and comes out as
        /// the whole length, body plus 7.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The +7 skips the header area, so the body starts after it.
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Fields have no tags, so they must be packed in exactly the order Decode reads them;
            // a reorder or insert shifts every later field for the reader.
            packBuffer.PackInt(m_dwOrderId);												// 订单ID
            packBuffer.PackInt(m_dwZoneId);												// 区服
            packBuffer.PackInt(m_dwRoleId);												// 角色ID
            packBuffer.PackInt(m_dwAmount);												// 订单金额

            // GetSize gives the body size after packing, and both Len and the returned buffersize
            // are built from it.
            buffersize = packBuffer.GetSize();
            // Example: if GetSize reports 16, Len becomes 23. The cast keeps only the low 16 bits,
            // so a body above 65528 bytes would not fit.
            Len = (UInt16)(buffersize + 7);

            // headIndex is a local passed by ref as the header size, so whatever base.Encode
            // writes back into it is not read here.
            int headIndex = 7;
            // buffersize now counts header plus body; with a 16-byte body the caller gets 23 back.
            buffersize = buffersize + 7;

            // Offset 0 is passed rather than startIndex, so base.Encode always works from the
            // start of the buffer even when the body was placed at a later startIndex + 7.
            base.Encode(ref buffer, ref headIndex, 0);

        }
        /// <summary>
        /// Reads the body between startIndex + 7 and tailIndex, then calls the base on the header
        /// area. It returns the body size alone, which is 7 less than the buffersize Encode reports
        /// for the same message.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // tailIndex bounds the reader; the 7 bytes before the body are left for base.Decode.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Reads back in Encode's order: order id, zone, role, amount.
            m_dwOrderId = bufferReader.UnPackInt();										// 订单ID
            m_dwZoneId = bufferReader.UnPackInt();										// 区服
            m_dwRoleId = bufferReader.UnPackInt();										// 角色ID
            m_dwAmount = bufferReader.UnPackInt();										// 订单金额

            // If GetSize reports 16, this method returns 16 while Len is set to 23.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            // base.Decode gets the range 0 to 7, and it runs only after Len has been set from the
            // body.
            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }
    
    //爱贝下单CS
    public class CMD_TRADE_IPAY_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// Decode reads exactly this many bytes for the product id, so when encoding it must equal
        /// m_szProductId.Length or every later byte is read out of place.
        /// </summary>
        public Int16 m_szProductId_arraylen; 
        public byte[] m_szProductId;        // 每个人一单，每个人固定一个商品ID
        /// <summary>
        /// The array starts null and its count 0; set both before Encode, because the array is
        /// handed to PackByteArray by ref.
        /// </summary>
        public CMD_TRADE_IPAY_ORDERCS()
            : base()
        {
        }
        /// <summary>
        /// The body is just the Int16 count followed by the product id bytes; the header steps
        /// match the other messages.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The count goes first so the reader knows how many bytes follow.
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size covers the count and the product id bytes, so a longer id gives a larger
            // Len.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Int16 allows values down to -32768, and a negative count makes the array allocation
            // below throw OverflowException.
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The body size here is the count plus the product id bytes the reader consumed.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            // Returns the body size without the 7 header bytes.
            return dataLength;
        }
    }

    //爱贝下单返回SC
    public class CMD_TRADE_IPAY_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// Each of the three byte arrays in this reply has its own Int16 count, packed right in
        /// front of it.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;               // 订单号
        /// <summary>
        /// The amount sits between the order id and the info block, so it can only be read after
        /// the order id bytes have been skipped by their count.
        /// </summary>
        public Int32 m_dwAmount;                // 金额
        public Int16 m_szInfo_arraylen;
        public byte[] m_szInfo;               //透传参数
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;               //商品ID
        public CMD_TRADE_IPAY_ORDERSC()
            : base()
        {
        }
        /// <summary>
        /// Packs order id, amount, info and product id in that order; Decode must match it field by
        /// field.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // A count that does not match its array here misplaces the amount and both later
            // arrays for the reader.
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwAmount);
            packBuffer.PackShort(m_szInfo_arraylen);
            packBuffer.PackByteArray(ref m_szInfo);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size covers three counts, three arrays and one Int32.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        /// <summary>
        /// Reads each count and then that many bytes; a wrong count in the buffer shifts the amount
        /// and every later field.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_dwAmount = bufferReader.UnPackInt();
            // The info count is read only after the amount, because that is where Encode placed
            // it.
            m_szInfo_arraylen = bufferReader.UnPackShort();
            m_szInfo = new byte[m_szInfo_arraylen];
            m_szInfo = bufferReader.UnPackByteArray(m_szInfo_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The size covers everything consumed from startIndex + 7 up to the end of the product
            // id.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    /// 充值确认请求格式
    public class CMD_TRADE_IPAY_CONFIRMCS : ProtocolHead           //游戏服通知webserver校验
    {
        /// <summary>
        /// Order id and product id are counted arrays that come before the three Int32 fields on
        /// the wire.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;		                // 订单号
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;	                // 爱贝那边对应的道具ID（验证用，存入log） 
        public Int32 m_dwZoneId;                        // 区服
        public Int32 m_dwRoleId;                        // 角色ID
        public Int32 m_dwAmount;                        // 金额
        /// <summary>
        /// Arrays start null and counts 0; fill all five fields that Encode packs before calling
        /// it.
        /// </summary>
        public CMD_TRADE_IPAY_CONFIRMCS()
            : base()
        {
        }

        /// <summary>
        /// Two counted arrays come first and the three Int32 values last, unlike the replies, where
        /// the amount sits between arrays.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            // Zone, role and amount follow the variable part, so their byte offsets depend on both
            // array counts.
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwAmount);

            // Example: with GetSize reporting 40, Len becomes 47 and buffersize 47.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        /// <summary>
        /// Reads order id and product id by count, then zone, role and amount.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            // These three values are read only after both arrays, so a bad count earlier gives
            // wrong ids and amount here.
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();

            // The returned size excludes the 7 header bytes that base.Decode is given.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值下单请求CS
    public class CMD_TRADE_360_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// Must equal the product id length when encoding; the body layout matches the earlier
        /// single-array order request.
        /// </summary>
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                // 每个人一单，每个人固定一个商品ID
        public CMD_TRADE_360_ORDERCS()
            : base()
        {
        }
        /// <summary>
        /// Packs only the count and product id after the header area.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            buffersize = packBuffer.GetSize();
            // Len is the body size plus 7, truncated to 16 bits.
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the single counted array and nothing else.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size is the count plus product id bytes.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值下单成功SC
    public class CMD_TRADE_360_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// The reply puts zone, role and amount between the order id and the product id, a
        /// different order from the earlier reply with an info block.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;                  // 订单号
        public Int32 m_dwZoneId;
        public Int32 m_dwRoleId;
        public Int32 m_dwAmount;                    // 金额
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                //商品ID
        public CMD_TRADE_360_ORDERSC()
            : base()
        {
        }
        /// <summary>
        /// Order id first, then the three Int32 values, then product id; Decode mirrors this
        /// sequence.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwAmount);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size depends on both array lengths plus the fixed Int32 fields.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads order id by count, three Int32 values, then product id by count.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();
            // The product id count is read last, so it is only correct if the order id count
            // before it was.
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值确认请求格式
    public class CMD_TRADE_360_CONFIRMCS : ProtocolHead
    {
        /// <summary>
        /// Same field order as the earlier confirm request: two counted arrays, then zone, role and
        /// amount.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;		            // 订单号
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;	            // 360那边对应的道具ID（验证用，存入log） 
        public Int32 m_dwZoneId;                    // 区服
        public Int32 m_dwRoleId;                    // 角色ID
        public Int32 m_dwAmount;                    // 金额
        /// <summary>
        /// Arrays start null; set them and their counts before Encode.
        /// </summary>
        public CMD_TRADE_360_CONFIRMCS()
            : base()
        {
        }
        
        /// <summary>
        /// Packs the two counted arrays first and the three Int32 values after them.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwAmount);

            // Example: with GetSize reporting 30, Len becomes 37.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the arrays by count before the three Int32 values.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值下单请求CS
    public class CMD_TRADE_MELVERO_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// Keep equal to the product id length; Decode allocates and reads exactly this many bytes.
        /// </summary>
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                // 每个人一单，每个人固定一个商品ID
        public CMD_TRADE_MELVERO_ORDERCS()
            : base()
        {
        }
        /// <summary>
        /// The body is one count and one array, the same layout as the other single-array order
        /// requests.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size covers the count and the product id bytes.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the count, then that many product id bytes.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }


    // 充值下单成功SC
    public class CMD_TRADE_MELVERO_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// Uses the same field order as the other reply with zone and role: order id, zone, role,
        /// amount, product id.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;              // 订单号
        public Int32 m_dwZoneId;
        public Int32 m_dwRoleId;
        public Int32 m_dwAmount;                // 金额
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                //商品ID
        public CMD_TRADE_MELVERO_ORDERSC()
            : base()
        {
        }
        /// <summary>
        /// Packs in the order Decode reads back; changing one side alone breaks the other.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwAmount);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size depends on both array lengths.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads order id by count, the three Int32 values, then product id by count.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值确认请求格式
    public class CMD_TRADE_MELVERO_CONFIRMCS : ProtocolHead
    {
        /// <summary>
        /// Two counted arrays, then zone, role and amount, matching the other confirm requests.
        /// </summary>
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;		            // 订单号
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;	            // 1玩对应的道具ID（验证用，存入log） 
        public Int32 m_dwZoneId;                    // 区服
        public Int32 m_dwRoleId;                    // 角色ID
        public Int32 m_dwAmount;                    // 金额
        public CMD_TRADE_MELVERO_CONFIRMCS()
            : base()
        {
        }
        
        /// <summary>
        /// Packs both arrays before the three Int32 values.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwAmount);

            // Example: with GetSize reporting 28, Len becomes 35 and buffersize 35.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Mirrors Encode: two counted arrays, then three Int32 values.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 所有第三方渠道统一用这个结构
    public class CMD_TRADE_COMMON_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// This flag is the first Int32 of the body, ahead of the product id count.
        /// </summary>
        public Int32 m_dwSDK;                       // SDK防沉迷标记: 0:未知；1：已填写实名并成年；2：已填写实名未成年；3：未填写实名信息。
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                // 每个人一单，每个人固定一个商品ID
        public CMD_TRADE_COMMON_ORDERCS()
            : base()
        {
        }
        /// <summary>
        /// Packs the flag, then the counted product id.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwSDK);                   // SDK防沉迷标记
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size is the flag plus count plus product id bytes.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the flag before the count, matching Encode.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwSDK = bufferReader.UnPackInt();           // SDK防沉迷标记
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 所有第三方渠道统一用这个结构
    public class CMD_TRADE_COMMON_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// Five Int32 values come first, then three counted arrays; the confirm request below uses
        /// the same order.
        /// </summary>
        public Int32 m_dwSDK;                       // SDK防沉迷标记: 0:未知；1：已填写实名并成年；2：已填写实名未成年；3：未填写实名信息。
        public Int32 m_dwZoneId;
        public Int32 m_dwRoleId;
        public Int32 m_dwGuid;                      // 平台账号GUID
        public Int32 m_dwAmount;                    // 订单金额
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;                  // 内部订单号
        public Int16 m_szThirdId_arraylen;
        public byte[] m_szThirdId;                  // 渠道订单号
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                //渠道商品ID
        /// <summary>
        /// All three arrays start null; set them and their counts before Encode.
        /// </summary>
        public CMD_TRADE_COMMON_ORDERSC()
            : base()
        {
        }
        /// <summary>
        /// Packs the fixed Int32 block, then order id, third-party id and product id, each after
        /// its own count.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwSDK);                   // SDK防沉迷标记
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwGuid);
            packBuffer.PackInt(m_dwAmount);
            // From here on the offsets depend on the array counts.
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackShort(m_szThirdId_arraylen);
            packBuffer.PackByteArray(ref m_szThirdId);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // Example: with GetSize reporting 60, Len becomes 67.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the five Int32 values first, at fixed offsets from startIndex + 7.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwSDK = bufferReader.UnPackInt();           // SDK防沉迷标记
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwGuid = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();
            // Each count is read right before its array; a wrong count shifts the arrays that
            // follow.
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_szThirdId_arraylen = bufferReader.UnPackShort();
            m_szThirdId = new byte[m_szThirdId_arraylen];
            m_szThirdId = bufferReader.UnPackByteArray(m_szThirdId_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // 充值确认请求格式，带了防沉迷信息
    public class CMD_TRADE_COMMON_CONFIRMCS : ProtocolHead
    {
        /// <summary>
        /// Field order matches the order reply above: five Int32 values, then three counted arrays.
        /// </summary>
        public Int32 m_dwSDK;                       // SDK防沉迷标记: 0:未知；1：已填写实名并成年；2：已填写实名未成年；3：未填写实名信息。
        public Int32 m_dwZoneId;
        public Int32 m_dwRoleId;
        public Int32 m_dwGuid;                      // 平台账号GUID
        public Int32 m_dwAmount;                    // 订单金额
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;		            // 订单号
        public Int16 m_szThirdId_arraylen;
        public byte[] m_szThirdId;		            // 渠道订单号
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;	            // 渠道对应的道具ID（验证用，存入log） 
        public CMD_TRADE_COMMON_CONFIRMCS()
            : base()
        {
        }
        
        /// <summary>
        /// Packs the fixed block first, then the three counted arrays.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwSDK);                   // SDK防沉迷标记
            packBuffer.PackInt(m_dwZoneId);
            packBuffer.PackInt(m_dwRoleId);
            packBuffer.PackInt(m_dwGuid);
            packBuffer.PackInt(m_dwAmount);
            // Each count must match its array length, because Decode reads exactly that many
            // bytes.
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackShort(m_szThirdId_arraylen);
            packBuffer.PackByteArray(ref m_szThirdId);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);

            // The size depends on all three array lengths.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the fixed block, then the arrays by count, in Encode's order.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwSDK = bufferReader.UnPackInt();           // SDK防沉迷标记
            m_dwZoneId = bufferReader.UnPackInt();
            m_dwRoleId = bufferReader.UnPackInt();
            m_dwGuid = bufferReader.UnPackInt();
            m_dwAmount = bufferReader.UnPackInt();
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_szThirdId_arraylen = bufferReader.UnPackShort();
            m_szThirdId = new byte[m_szThirdId_arraylen];
            m_szThirdId = bufferReader.UnPackByteArray(m_szThirdId_arraylen);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }
    
    // Google Play模式下单请求CS
    public class CMD_TRADE_GPLAY_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// Three counted arrays; each count is an Int16, so no single array here can be counted
        /// above 32767 bytes.
        /// </summary>
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                // 每个人一单，每个人固定一个商品ID
        public Int16 m_szSignedData_arraylen;
        public byte[] m_szSignedData;
        public Int16 m_szSignature_arraylen;
        public byte[] m_szSignature;

        /// <summary>
        /// All arrays start null; set each with its count before Encode.
        /// </summary>
        public CMD_TRADE_GPLAY_ORDERCS()
            : base()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // Packs product id, signed data and signature, each after its count.
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            packBuffer.PackShort(m_szSignedData_arraylen);
            packBuffer.PackByteArray(ref m_szSignedData);
            packBuffer.PackShort(m_szSignature_arraylen);
            packBuffer.PackByteArray(ref m_szSignature);

            // The size grows with the signed data and signature lengths.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the three arrays in Encode's order, each by its count.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            m_szSignedData_arraylen = bufferReader.UnPackShort();
            m_szSignedData = new byte[m_szSignedData_arraylen];
            m_szSignedData = bufferReader.UnPackByteArray(m_szSignedData_arraylen);
            // The signature is read last, so its position depends on both earlier counts.
            m_szSignature_arraylen = bufferReader.UnPackShort();
            m_szSignature = new byte[m_szSignature_arraylen];
            m_szSignature = bufferReader.UnPackByteArray(m_szSignature_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // Google Play下单成功SC
    public class CMD_TRADE_GPLAY_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// The status is the first Int32 of the body, before any counted array.
        /// </summary>
        public Int32 m_iStatus;                     // 充值状态码: 0 成功,999 游戏服找不到订单号,其他第三方错误
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                //商品ID
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;                  // 订单号
        public Int32 m_dwAmount;                    // 金额
        public CMD_TRADE_GPLAY_ORDERSC()
            : base()
        {
        }
        /// <summary>
        /// Packs status, product id, order id, then amount.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_iStatus);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwAmount);

            // The size covers two Int32 values and two counted arrays.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads status first, then both arrays by count, and the amount last.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_iStatus = bufferReader.UnPackInt();
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            // The amount comes after both arrays, so its offset depends on both counts.
            m_dwAmount = bufferReader.UnPackInt();

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // Google Play充值确认请求格式
    public class CMD_TRADE_GPLAY_ORDER_CONFIRMCS : ProtocolHead     // 游戏服通知webserver校验
    {
        /// <summary>
        /// Product id and order id precede the amount, and the signature follows it.
        /// </summary>
        public Int16 m_szProductId_arraylen;
        public byte[] m_szProductId;                // 谷歌商店的产品ID
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;                  // 订单号
        public Int32 m_dwAmount;                    // 金额
        public Int16 m_szSignature_arraylen;
        public byte[] m_szSignature;              // 订单签名

        /// <summary>
        /// Arrays start null; set them and their counts before Encode.
        /// </summary>
        public CMD_TRADE_GPLAY_ORDER_CONFIRMCS()
            : base()
        {
        }

        /// <summary>
        /// Packs product id, order id, amount, then signature.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackShort(m_szProductId_arraylen);
            packBuffer.PackByteArray(ref m_szProductId);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwAmount);
            packBuffer.PackShort(m_szSignature_arraylen);
            packBuffer.PackByteArray(ref m_szSignature);

            // Example: with GetSize reporting 50, Len becomes 57 and buffersize 57.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads in Encode's order, with the amount between the order id and the signature.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_szProductId_arraylen = bufferReader.UnPackShort();
            m_szProductId = new byte[m_szProductId_arraylen];
            m_szProductId = bufferReader.UnPackByteArray(m_szProductId_arraylen);
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_dwAmount = bufferReader.UnPackInt();
            // The signature count is read only after the amount.
            m_szSignature_arraylen = bufferReader.UnPackShort();
            m_szSignature = new byte[m_szSignature_arraylen];
            m_szSignature = bufferReader.UnPackByteArray(m_szSignature_arraylen);

            // The returned size excludes the header.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }

    // Google Play下单确认成功SC
    public class CMD_TRADE_GPLAY_ORDER_CONFIRMSC : ProtocolHead
    {
        /// <summary>
        /// The status leads the body, followed by the counted order id and the amount.
        /// </summary>
        public Int32 m_iStatus;                     // 充值状态码: 0 成功,999 游戏服找不到订单号,其他第三方错误
        public Int16 m_szOrderId_arraylen;
        public byte[] m_szOrderId;                  // 订单号
        public Int32 m_dwAmount;                    // 金额
        public CMD_TRADE_GPLAY_ORDER_CONFIRMSC()
            : base()
        {
        }
        /// <summary>
        /// Packs status, order id, then amount.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_iStatus);
            packBuffer.PackShort(m_szOrderId_arraylen);
            packBuffer.PackByteArray(ref m_szOrderId);
            packBuffer.PackInt(m_dwAmount);

            // The size covers two Int32 values and one counted array.
            buffersize = packBuffer.GetSize();
            Len = (UInt16)(buffersize + 7);

            int headIndex = 7;
            buffersize = buffersize + 7;

            base.Encode(ref buffer, ref headIndex, 0);

        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reads the status, the order id by count, then the amount.
            TUnpackBuffer bufferReader = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_iStatus = bufferReader.UnPackInt();
            m_szOrderId_arraylen = bufferReader.UnPackShort();
            m_szOrderId = new byte[m_szOrderId_arraylen];
            m_szOrderId = bufferReader.UnPackByteArray(m_szOrderId_arraylen);
            m_dwAmount = bufferReader.UnPackInt();

            // The returned size excludes the 7 header bytes given to base.Decode.
            int dataLength = bufferReader.GetSize();
            Len = (UInt16)(dataLength + 7);

            int headIndex = 7;

            base.Decode(ref buffer, 0, headIndex);

            return dataLength;
        }
    }
}
