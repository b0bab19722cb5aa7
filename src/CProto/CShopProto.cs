/*
 * Encodes and decodes shop and mall messages with the same scheme as the quest messages: each
 * ProtocolHead subclass packs its fields with TPackBuffer from startIndex + 7, sets Len to the
 * packed size plus 7, and then writes the header at index 0 through base.Encode. Decode reads the
 * fields back in the same order with TUnpackBuffer, reads the header, and returns the body size
 * without the header. The list replies write a short count and then let each MallItem or
 * MallLimitItem encode or decode itself in the shared buffer. SetPointOffset moves the outer
 * packer or reader past each element.
 */
namespace CProto
{
    //商店状态（打开，关闭）
    public class CMD_TRADE_SHOP_STATUSSC : ProtocolHead
    {
        public byte m_bShopID;          //商店ID
        public byte m_bState;			//state								

        public int m_dwOpenTime;		//下次开启时间
        //constructor
        public CMD_TRADE_SHOP_STATUSSC()
        {
        }
        /// <summary>
        /// Body layout: shop id byte, state byte, then the open time as an int; with 1-byte bytes
        /// and a 4-byte int that is 6 bytes, so Len would be 13.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            //m_bShopID
            pDataStreamWriter.PackByte((byte)m_bShopID);


            //m_bState
            pDataStreamWriter.PackByte((byte)m_bState);


            //m_dwOpenTime
            pDataStreamWriter.PackInt((int)m_dwOpenTime);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the three fields back in Encode's order and returns the body size only.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_bShopID = pDataStreamReader.UnPackByte();

            m_bState = pDataStreamReader.UnPackByte();

            m_dwOpenTime = pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    //刷新商店
    public class CMD_TRADE_MANUAL_REFRESHCS : ProtocolHead
    {
        /// <summary>
        /// The only body field, packed as one byte.
        /// </summary>
        public byte m_bShopID;

        //constructor
        public CMD_TRADE_MANUAL_REFRESHCS()
        {
        }
        /// <summary>
        /// Packs the shop id, then the header.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackByte((byte)m_bShopID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_bShopID = pDataStreamReader.UnPackByte();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    //商城商品列表
    public class CMD_TRADE_MALL_LISTCS : ProtocolHead
    {
        /// <summary>
        /// Already an int, so the cast in Encode leaves the value as it is.
        /// </summary>
        public int m_nReqType;
        //constructor
        public CMD_TRADE_MALL_LISTCS()
        {
        }
        /// <summary>
        /// Body layout: the single request-type int.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackInt((int)m_nReqType);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_nReqType = pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    //商城商品列表(S -> C)
    public class CMD_TRADE_MALL_LISTSC : ProtocolHead
    {
        /// <summary>
        /// m_nTotal and m_nIndex are packed before the list and read back first.
        /// </summary>
        public int m_nTotal;
        public int m_nIndex;

        /// <summary>
        /// Written as the list's short prefix and used as the loop bound. On Encode it must not
        /// exceed m_arrItemList.Length, and extra elements are not sent.
        /// </summary>
        public short m_arrItemList_arraylen;
        public MallItem[] m_arrItemList;
        //constructor
        public CMD_TRADE_MALL_LISTSC()
        {
        }
        /// <summary>
        /// Body layout: total, index, a short count, then each MallItem encoded in place, with the
        /// room left and the reported size handled as in the quest lists.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackInt((int)m_nTotal);

            pDataStreamWriter.PackInt((int)m_nIndex);


            pDataStreamWriter.PackShort((short)m_arrItemList_arraylen);
            // Each element gets the room from its start to the end of the usable region, and the
            // size it reports moves the packer past it.
            for (int i = 0; i < m_arrItemList_arraylen; i++)
            {
                MallItem Temp1 = m_arrItemList[i];
                int curpos = pDataStreamWriter.GetCurrentPosition();
                int pPackageSize = buffersize - curpos;
                Temp1.Encode(ref buffer, ref pPackageSize, curpos);
                pDataStreamWriter.SetPointOffset(pPackageSize);
            }
            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the two ints, then the count, then lets each new MallItem decode itself at the
        /// reader's position.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_nTotal = pDataStreamReader.UnPackInt();

            m_nIndex = pDataStreamReader.UnPackInt();

            // A negative count makes the array allocation below throw OverflowException; zero
            // leaves an empty array.
            m_arrItemList_arraylen = pDataStreamReader.UnPackShort();

            m_arrItemList = new MallItem[m_arrItemList_arraylen];
            for (int i = 0; i < m_arrItemList_arraylen; i++)
            {
                int curpos = pDataStreamReader.GetCurrentPosition();
                MallItem Temp = new MallItem();
                int unpacksize = Temp.Decode(ref buffer, curpos, tailIndex);
                pDataStreamReader.SetPointOffset(unpacksize);
                m_arrItemList[i] = Temp;
            }
            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }
    //商城道具限购列表
    public class CMD_TRADE_MALL_LIMITCS : ProtocolHead
    {
        /// <summary>
        /// Packed as the single body int; Decode reads it back without any cast.
        /// </summary>
        public int m_nRoleId;
        //constructor
        public CMD_TRADE_MALL_LIMITCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackInt((int)m_nRoleId);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_nRoleId = pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }
    //商城道具限购列表(S -> C)
    public class CMD_TRADE_MALL_LIMITSC : ProtocolHead
    {
        /// <summary>
        /// Count prefix for the MallLimitItem list; on Encode it must not exceed the array's
        /// length.
        /// </summary>
        public short m_arrItemList_arraylen;
        public MallLimitItem[] m_arrItemList;
        //constructor
        public CMD_TRADE_MALL_LIMITSC()
        {
        }
        /// <summary>
        /// Body layout: a short count followed by each MallLimitItem encoded in place, with nothing
        /// before the count.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackShort((short)m_arrItemList_arraylen);
            for (int i = 0; i < m_arrItemList_arraylen; i++)
            {
                MallLimitItem Temp2 = m_arrItemList[i];
                int curpos = pDataStreamWriter.GetCurrentPosition();
                int pPackageSize = buffersize - curpos;
                Temp2.Encode(ref buffer, ref pPackageSize, curpos);
                pDataStreamWriter.SetPointOffset(pPackageSize);
            }
            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the count and decodes that many MallLimitItem entries; each returned size advances
        /// the reader.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_arrItemList_arraylen = pDataStreamReader.UnPackShort();

            m_arrItemList = new MallLimitItem[m_arrItemList_arraylen];
            for (int i = 0; i < m_arrItemList_arraylen; i++)
            {
                int curpos = pDataStreamReader.GetCurrentPosition();
                MallLimitItem Temp = new MallLimitItem();
                int unpacksize = Temp.Decode(ref buffer, curpos, tailIndex);
                pDataStreamReader.SetPointOffset(unpacksize);
                m_arrItemList[i] = Temp;
            }
            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }
    //购买商城道具
    public class CMD_TRADE_MALL_BUYCS : ProtocolHead
    {
        /// <summary>
        /// The three ints travel in declaration order: m_nMallId, m_nItemId, then m_nCnt.
        /// </summary>
        public int m_nMallId;
        public int m_nItemId;
        public int m_nCnt;              //数量
        //constructor
        public CMD_TRADE_MALL_BUYCS()
        {
        }
        /// <summary>
        /// Body layout: three ints, so with 4-byte ints the body is 12 bytes and Len is 19.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackInt((int)m_nMallId);

            pDataStreamWriter.PackInt((int)m_nItemId);

            pDataStreamWriter.PackInt((int)m_nCnt);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_nMallId = pDataStreamReader.UnPackInt();

            m_nItemId = pDataStreamReader.UnPackInt();

            m_nCnt = pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }
    //购买商城道具(S -> C)
    public class CMD_TRADE_MALL_BUYSC : ProtocolHead
    {
        /// <summary>
        /// The six ints travel in declaration order and Decode reads them the same way; they are
        /// interchangeable on the wire, so a reorder on one side swaps values without any error.
        /// </summary>
        public int m_nResult;
        public int m_dwMallId;
        public int m_dwItemId;
        public int m_dwTotalLimit;
        public int m_dwPesonLimit;
        public int m_dwLeftCnt;
        //constructor
        public CMD_TRADE_MALL_BUYSC()
        {
        }
        /// <summary>
        /// Body layout: six ints, so with 4-byte ints the body is 24 bytes and Len is 31.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);

            pDataStreamWriter.PackInt((int)m_nResult);

            pDataStreamWriter.PackInt((int)m_dwMallId);

            pDataStreamWriter.PackInt((int)m_dwItemId);

            pDataStreamWriter.PackInt((int)m_dwTotalLimit);

            pDataStreamWriter.PackInt((int)m_dwPesonLimit);

            pDataStreamWriter.PackInt((int)m_dwLeftCnt);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the six ints back in Encode's order and returns the body size only.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

            m_nResult = pDataStreamReader.UnPackInt();

            m_dwMallId = pDataStreamReader.UnPackInt();

            m_dwItemId = pDataStreamReader.UnPackInt();

            m_dwTotalLimit = pDataStreamReader.UnPackInt();

            m_dwPesonLimit = pDataStreamReader.UnPackInt();

            m_dwLeftCnt = pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }
}
