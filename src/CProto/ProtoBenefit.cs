/*
 * Turns a set of benefit messages into bytes and back; each class here extends ProtocolHead and
 * has one Encode and one Decode that mirror each other field for field. Encode packs the body with
 * a TPackBuffer from startIndex + 7, sets Len to body size plus 7, adds 7 to the caller's
 * buffersize and only then has base.Encode write the 7-byte head from offset 0 of the buffer.
 * Decode reads the same fields in the same order with a TUnpackBuffer from startIndex + 7 up to
 * tailIndex, sets Len the same way, reads the head at offset 0 and returns the body size without
 * the head. Variable-length data goes out as a short count followed by its elements, and the count
 * is a separate public field the sender fills in. One response nests FirstChargeGiftItem records,
 * which encode and decode themselves in the shared buffer while the outer packer is moved past
 * them.
 */
namespace CProto
{
    /// <summary>
    /// Body is six single bytes and two ints, in declaration order; with one-byte bytes and
    /// four-byte ints that is 14 bytes, so Len and the returned buffersize both come to 21.
    /// </summary>
    public class CMD_BENEFIT_INFOSC : ProtocolHead
    {
        public byte           m_bDailyStatus;             // 每日钻石 0?  1没发放  2已发放
        public byte           m_bLoginStatus;             // 幸运大轮盘 0?  1没发放  2已发放
        public byte           m_bTreasureStatus;          // 摇滚宝箱 0?  1没发放（? 2已发放
        /// <summary>
        /// Travels as an int: the (int) cast in Encode keeps the bit pattern and the (uint) cast in
        /// Decode restores it, so 4294967295 goes on the wire as -1 and comes back as 4294967295.
        /// </summary>
        public uint           m_bTreasureCount;              // 摇滚宝箱总数
        public byte           m_bChargeStatus;
        public uint           m_dwBuySPCount;                 // 购买体力次数
        public byte			  m_bGangStatus;				// 工资累计0没领取  1已领取
        public byte			  m_bSevendaysStatus;			// 签到    0没领取  1领取
        public CMD_BENEFIT_INFOSC()
        {
        }
        /// <summary>
        /// The order of the Pack calls is the wire format; Decode must read exactly these fields in
        /// exactly this order, or every field after the first mismatch is read from the wrong
        /// bytes.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The first 7 bytes are left free for the head, which base.Encode writes at the end
            // once the body size is known.
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bDailyStatus);
            packBuffer.PackByte(m_bLoginStatus);
            packBuffer.PackByte(m_bTreasureStatus);
            packBuffer.PackInt((int)m_bTreasureCount);
            packBuffer.PackByte(m_bChargeStatus);
            packBuffer.PackInt((int)m_dwBuySPCount);
            packBuffer.PackByte(m_bGangStatus);
            packBuffer.PackByte(m_bSevendaysStatus);
            // From here buffersize no longer holds the value the caller passed in; it holds the
            // body size the packer reports.
            buffersize = packBuffer.GetSize();
            // Len counts head plus body; the ushort cast keeps only the low 16 bits, so a total
            // above 65535 wraps around instead of failing.
            this.Len = (ushort)(buffersize + 7);

            // The head gets its own size variable because base.Encode takes it by ref; handing it
            // buffersize would let the head call overwrite the total reported to the caller.
            int headLen = 7;
            // The caller receives the whole message size, head included, e.g. 14 + 7 = 21 for this
            // message.
            buffersize += 7;
            // Writing the head last is what lets it carry the Len computed above.
            base.Encode(ref buffer, ref headLen, 0);
        }
        /// <summary>
        /// Returns the body length only, without the 7 head bytes, which is what nested decoders
        /// use to step past this record.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reading starts after the 7 head bytes; tailIndex is passed through as the end of the
            // readable data.
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bDailyStatus = unBuffer.UnPackByte();
            m_bLoginStatus = unBuffer.UnPackByte();
            m_bTreasureStatus = unBuffer.UnPackByte();
            m_bTreasureCount = (uint)unBuffer.UnPackInt();
            m_bChargeStatus = unBuffer.UnPackByte();
            m_dwBuySPCount = (uint)unBuffer.UnPackInt();
            m_bGangStatus = unBuffer.UnPackByte();
            m_bSevendaysStatus = unBuffer.UnPackByte();
            // Body bytes consumed by the unpacker, e.g. 14 for this message with four-byte ints.
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            // The head is read from offset 0 after the body fields are already set.
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };



    /// <summary>
    /// Body is one int, so with four-byte ints the full message is 4 + 7 = 11 bytes.
    /// </summary>
    public class CMD_BENEFIT_GET_INVITE_CODECS : ProtocolHead
    {
        public uint           m_dwRoleID;                         //   RoleBaseID
        public CMD_BENEFIT_GET_INVITE_CODECS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The uint is cast to int for the packer and cast back to uint in Decode, so all 32
            // bits survive the round trip.
            packBuffer.PackInt((int)m_dwRoleID);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleID = (uint)unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Carries one byte string and two int arrays, each sent as a short count followed by the
    /// elements; the counts are not derived from the arrays, so the sender sets each count field to
    /// match its array before calling Encode.
    /// </summary>
    public class CMD_BENEFIT_GET_INVITE_CODESC : ProtocolHead
    {
        public uint           m_dwRoleId;                // 玩家ID
	    public int            m_dwInviteCnt;             // 邀请成功次数（玩家在设备上登录成功，并且当前等级未超过设置的定级上限(目前为20级)，记为邀请成功一次。）
        /// <summary>
        /// Decode reads this count and then takes that many bytes for m_szCode, so it has to agree
        /// with what PackByteArray writes for the array, or every later field shifts.
        /// </summary>
        public short m_szCode_arraylen;
	    public byte[]          m_szCode;			        // 邀请码12位数字，不足前面补0 
	    public int            m_dwGiftFlag;              // 设备登录邀请卡激活标志  0：没有设备可激活  1：有设备可激活
	    /// <summary>
	    /// Encode indexes m_arrGifts from 0 up to this count, so the count must not exceed the
	    /// array length; with a count of 0 no entries are sent and the array is never touched.
	    /// </summary>
	    public short          m_arrGifts_arraylen;                             
	    public int[]           m_arrGifts;              // 设备登录信息：记录设备3个月内设备登录成功具体的次数，根据次数对应出不同的礼包
        /// <summary>
        /// Same rule as the gift count: Encode reads m_arrGiftCnt up to this many entries.
        /// </summary>
        public short m_arrGiftCnt_arraylen;                             
	    public int[]           m_arrGiftCnt;           // 设备邀请信息：对应的设备邀请登录次数
        public CMD_BENEFIT_GET_INVITE_CODESC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Role id goes first as an int; Decode casts it back to uint.
            packBuffer.PackInt((int)m_dwRoleId);
            packBuffer.PackInt(m_dwInviteCnt);
            // Each variable part is a count followed by its data, and this count-then-data pattern
            // repeats for both int arrays below.
            packBuffer.PackShort(m_szCode_arraylen);
            packBuffer.PackByteArray(ref m_szCode);
            packBuffer.PackInt(m_dwGiftFlag);
            packBuffer.PackShort(m_arrGifts_arraylen);
            // Each gift entry goes out as one int; e.g. a count of 3 adds 2 + 3 * 4 = 14 bytes if
            // shorts take two bytes and ints four.
            for (int i = 0; i < m_arrGifts_arraylen; i++)
            {
                packBuffer.PackInt(m_arrGifts[i]);
            }
            packBuffer.PackShort(m_arrGiftCnt_arraylen);
            // Packed after m_arrGifts, so Decode can only find these entries once all gift entries
            // have been read.
            for (int i = 0; i < m_arrGiftCnt_arraylen; i++)
            {
                packBuffer.PackInt(m_arrGiftCnt[i]);
            }
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleId = (uint)unBuffer.UnPackInt();
            m_dwInviteCnt = unBuffer.UnPackInt();
            // The count is a short, so a received value can be at most 32767.
            m_szCode_arraylen = unBuffer.UnPackShort();
            // A negative count from the wire makes this allocation throw OverflowException; a
            // count of 0 gives an empty array.
            m_szCode = new byte[m_szCode_arraylen];
            m_szCode = unBuffer.UnPackByteArray(m_szCode_arraylen);
            m_dwGiftFlag = unBuffer.UnPackInt();
            m_arrGifts_arraylen = unBuffer.UnPackShort();
            // Allocated from the received count before any entry is read, so after Decode the
            // array length always equals m_arrGifts_arraylen.
            m_arrGifts = new int[m_arrGifts_arraylen];
            for (int i = 0; i < m_arrGifts_arraylen; i++)
            {
                m_arrGifts[i] = unBuffer.UnPackInt();
            }
            m_arrGiftCnt_arraylen = unBuffer.UnPackShort();
            // Same sizing as m_arrGifts; a count of 0 leaves an empty array and the loop reads
            // nothing.
            m_arrGiftCnt = new int[m_arrGiftCnt_arraylen];
            for (int i = 0; i < m_arrGiftCnt_arraylen; i++)
            {
                m_arrGiftCnt[i] = unBuffer.UnPackInt();
            }
            // Includes both count shorts and every element read.
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is two byte strings, each preceded by its short count: first the code, then the device
    /// id, read back in the same order.
    /// </summary>
    public class CMD_BENEFIT_INVITE_LOGINCS : ProtocolHead
    {
        /// <summary>
        /// Set together with m_szCode before Encode; Decode uses it to decide how many bytes belong
        /// to the code before the device id starts.
        /// </summary>
        public short m_szCode_arraylen;
	    public byte[]          m_szCode;  // 邀请好友获取的12位数字串
        /// <summary>
        /// Same pairing rule as the code count, for m_szDeviceId.
        /// </summary>
        public short m_szDeviceId_arraylen;
        public byte[]		 m_szDeviceId;          // 设备ID（手机设备唯一ID）
        public CMD_BENEFIT_INVITE_LOGINCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // If the code's count and bytes disagree, the device id count is read from the wrong
            // place and the whole second string is lost.
            packBuffer.PackShort(m_szCode_arraylen);
            packBuffer.PackByteArray(ref m_szCode);
            packBuffer.PackShort(m_szDeviceId_arraylen);
            packBuffer.PackByteArray(ref m_szDeviceId);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // A negative count read here makes the allocation below throw OverflowException.
            m_szCode_arraylen = unBuffer.UnPackShort();
            m_szCode = new byte[m_szCode_arraylen];
            m_szCode = unBuffer.UnPackByteArray(m_szCode_arraylen);
            m_szDeviceId_arraylen = unBuffer.UnPackShort();
            m_szDeviceId = new byte[m_szDeviceId_arraylen];
            m_szDeviceId = unBuffer.UnPackByteArray(m_szDeviceId_arraylen);
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is two ints; m_dwResult is a uint carried through the int packer and cast back on
    /// decode.
    /// </summary>
    public class CMD_BENEFIT_INVITE_LOGINSC : ProtocolHead
    {
	    public uint          m_dwResult;             // 返回值：0：成功  1：邀请码非法  2：设备登录个数已达上限  3：设备登录次数已达上限	4：账号存在不能激活
	    public int           m_dwGiftId;           // 对应礼包索引（m_arrGifts[i]的数值）
        public CMD_BENEFIT_INVITE_LOGINSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Result is packed before the gift id, and Decode relies on that order.
            packBuffer.PackInt((int)m_dwResult);
            packBuffer.PackInt(m_dwGiftId);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = (uint)unBuffer.UnPackInt();
            m_dwGiftId = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single signed int, sent without any cast.
    /// </summary>
    public class CMD_BENEFIT_INVITER_GIFTCS : ProtocolHead
    {
        public int           m_dwGiftIndex;                      // 活动索引-对应邀请码领取礼包返回的 m_dwGiftIndex
        public CMD_BENEFIT_INVITER_GIFTCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Negative indexes pass through unchanged because the field is already an int.
            packBuffer.PackInt(m_dwGiftIndex);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwGiftIndex = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// The result field is a signed int, so negative values travel as they are with no cast on
    /// either side.
    /// </summary>
    public class CMD_BENEFIT_INVITER_GIFTSC : ProtocolHead
    {
        public int           m_dwResult;                      // 返回值：-1：激活码失效  0：领取成功    >0: 活动索引(m_dwGiftIndex)领取一次  < 领取次数上限
        public CMD_BENEFIT_INVITER_GIFTSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // With four-byte ints the full message is 11 bytes.
            packBuffer.PackInt(m_dwResult);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is one signed int, so the full message is 4 + 7 = 11 bytes with four-byte ints.
    /// </summary>
    public class CMD_BENEFIT_SALARY_INFOCS : ProtocolHead
    {
        public int 		  m_dwVipLvl;                      // 当前VIP等级
        public CMD_BENEFIT_SALARY_INFOCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwVipLvl);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);        
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_dwVipLvl =  unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single byte, so with one-byte bytes the full message is 1 + 7 = 8 bytes.
    /// </summary>
    public class CMD_BENEFIT_SALARY_INFOSC : ProtocolHead
    {
        public byte            m_bVIPSalaryStatus;                 // VIP敬礼状态  0：不能领取  1：可领取  2：已领取
        public CMD_BENEFIT_SALARY_INFOSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Any byte value from 0 to 255 is packed as is; nothing here checks the value.
            packBuffer.PackByte(m_bVIPSalaryStatus);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bVIPSalaryStatus = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a byte followed by an int; with one-byte bytes and four-byte ints that is 5 body
    /// bytes and Len 12.
    /// </summary>
    public class CMD_BENEFIT_GANG_SALARYSC : ProtocolHead
    {
        public byte			m_bSalaryStatus;				// 状态-是否已经领取完工资
        public int			m_dwSalary;						// 工资具体数确
        public CMD_BENEFIT_GANG_SALARYSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The status byte precedes the amount, so Decode must read the byte first.
            packBuffer.PackByte(m_bSalaryStatus);
            packBuffer.PackInt(m_dwSalary);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);       
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bSalaryStatus = unBuffer.UnPackByte();
            m_dwSalary = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
           return len;
        }
    };

    /// <summary>
    /// Body is a single byte selecting the reward kind, so the full message is 8 bytes with
    /// one-byte bytes.
    /// </summary>
    public class CMD_BENEFIT_DETAILCS : ProtocolHead
    {
        public byte			   m_bType;							// 奖励类型（1：幸运轮盘礼包  2：钻石礼包）
        public CMD_BENEFIT_DETAILCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bType);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);        
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is two bytes then eleven uints, each sent as an int; with four-byte ints that is 2 + 44
    /// = 46 body bytes and Len 53.
    /// </summary>
    public class CMD_BENEFIT_DETAILSC : ProtocolHead
    {
        public byte            m_bType;                           // 奖励类型（1：幸运轮盘礼包  2：钻石礼包）
        public byte            m_bLoginDays;                      // 连续登录天数
        public uint            m_dwCoin;                          // 金币  
        public uint            m_dwGold;                          // 钻石
        public uint            m_dwExp;                           // 经验
        /// <summary>
        /// The four item slots go out as pairs in slot order, each m_dwItemN followed directly by
        /// its m_dwItemNCnt; Decode reads them in the same order.
        /// </summary>
        public uint            m_dwItem1;
        public uint            m_dwItem1Cnt;
        public uint            m_dwItem2;
        public uint            m_dwItem2Cnt;
        public uint            m_dwItem3;
        public uint            m_dwItem3Cnt;
        public uint            m_dwItem4;
        public uint            m_dwItem4Cnt;
        public CMD_BENEFIT_DETAILSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bType);
            packBuffer.PackByte(m_bLoginDays);
            // Every uint from here on is cast to int for packing and cast back to uint in Decode,
            // which keeps all 32 bits.
            packBuffer.PackInt((int)m_dwCoin);
            packBuffer.PackInt((int)m_dwGold);
            packBuffer.PackInt((int)m_dwExp);
            packBuffer.PackInt((int)m_dwItem1);
            packBuffer.PackInt((int)m_dwItem1Cnt);
            packBuffer.PackInt((int)m_dwItem2);
            packBuffer.PackInt((int)m_dwItem2Cnt);
            packBuffer.PackInt((int)m_dwItem3);
            packBuffer.PackInt((int)m_dwItem3Cnt);
            packBuffer.PackInt((int)m_dwItem4);
            packBuffer.PackInt((int)m_dwItem4Cnt);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unBuffer.UnPackByte();
            m_bLoginDays = unBuffer.UnPackByte();
            m_dwCoin = (uint)unBuffer.UnPackInt();
            m_dwGold = (uint)unBuffer.UnPackInt();
            m_dwExp = (uint)unBuffer.UnPackInt();
            m_dwItem1 = (uint)unBuffer.UnPackInt();
            m_dwItem1Cnt = (uint)unBuffer.UnPackInt();
            m_dwItem2 = (uint)unBuffer.UnPackInt();
            m_dwItem2Cnt = (uint)unBuffer.UnPackInt();
            m_dwItem3 = (uint)unBuffer.UnPackInt();
            m_dwItem3Cnt = (uint)unBuffer.UnPackInt();
            m_dwItem4 = (uint)unBuffer.UnPackInt();
            m_dwItem4Cnt = (uint)unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single byte, the same layout as CMD_BENEFIT_DETAILCS.
    /// </summary>
    public class CMD_BENEFIT_GETCS : ProtocolHead
    {
        public byte            m_bType;                           // 奖励类型（1：幸运轮盘礼包  2：钻石礼包）
        public CMD_BENEFIT_GETCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bType);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);         
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is two bytes then one uint; with four-byte ints that is 6 body bytes and Len 13.
    /// </summary>
    public class CMD_BENEFIT_GETSC : ProtocolHead
    {
        public byte            m_bType;                           // 奖励类型（1：幸运轮盘礼包  2：钻石礼包 3：领取体力礼包）
        public byte            m_bResult;                         // 领取奖励结果：0：成功领取  1：未达到领取标准   2：已领取
        public uint             m_dwTreasureCount;                 // 摇滚宝箱总数
        public CMD_BENEFIT_GETSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bType);
            packBuffer.PackByte(m_bResult);
            // The uint travels as an int and is cast back in Decode, so values above 2147483647
            // survive the round trip.
            packBuffer.PackInt((int)m_dwTreasureCount);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unBuffer.UnPackByte();
            m_bResult = unBuffer.UnPackByte();
            m_dwTreasureCount = (uint)unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is one uint sent as an int, so the full message is 11 bytes with four-byte ints.
    /// </summary>
    public class CMD_BENEFIT_BUYSPCS : ProtocolHead
    {
        public uint            m_dwCount;                         // 服务器允许的配置次数
        public CMD_BENEFIT_BUYSPCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt((int)m_dwCount);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwCount = (uint)unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
           return len;
        }
    };

    /// <summary>
    /// Body is a result byte followed by a uint count, 5 body bytes with four-byte ints.
    /// </summary>
    public class CMD_BENEFIT_BUYSPSC : ProtocolHead
    {
        public byte            m_bResult;                         // 返回值：0：成功  1：钻石不足  2：次数已达上限
        public uint            m_dwCount;                         // 已购次数或刷新的购买次数
        public CMD_BENEFIT_BUYSPSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bResult);
            // The count is cast to int for the packer; Decode reads the byte first and then this
            // int.
            packBuffer.PackInt((int)m_dwCount);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unBuffer.UnPackByte();
            m_dwCount = (uint)unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is one signed int, so no cast is needed on either side.
    /// </summary>
    public class CMD_BENEFIT_GIFTCS : ProtocolHead
    {
        public int			   m_dwVipLvl;							// 当前Vip等级
        public CMD_BENEFIT_GIFTCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwVipLvl);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);         
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwVipLvl = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single result byte, so the full message is 8 bytes with one-byte bytes.
    /// </summary>
    public class CMD_BENEFIT_GIFTSC : ProtocolHead
    {
        public byte			   m_bResult;						// 返回值：0：成功  1：VIP等级  2：领取过了
        public CMD_BENEFIT_GIFTSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bResult);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);        
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Same layout as CMD_BENEFIT_GIFTCS: one signed int.
    /// </summary>
    public class CMD_BENEFIT_VIP_DAILYCS : ProtocolHead
    {
        public int 			   m_dwVipLvl;						// 当前Vip等级
        public CMD_BENEFIT_VIP_DAILYCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackInt(m_dwVipLvl);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);         
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwVipLvl = unBuffer.UnPackInt();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single result byte.
    /// </summary>
    public class CMD_BENEFIT_VIP_DAILYSC : ProtocolHead
    {
        public byte			   m_bResult;						// 返回值：0：成功  1：状态  2：VIP等级  3：没有礼包列表
        public CMD_BENEFIT_VIP_DAILYSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bResult);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);         
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };

    /// <summary>
    /// Body is a single byte; the full message is 8 bytes with one-byte bytes.
    /// </summary>
    public class CMD_BENEFIT_GETFIRST_CHARGE_ITEMCS : ProtocolHead
    {
        public byte			   m_bType;						// 礼包ID
        public CMD_BENEFIT_GETFIRST_CHARGE_ITEMCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bType);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };
    /// <summary>
    /// Body is a single result byte, read back with UnPackByte in Decode.
    /// </summary>
    public class CMD_BENEFIT_GETFIRST_CHARGE_ITEMSC : ProtocolHead
    {
        public byte			   m_bResult;						// 0：成功领取  
        public CMD_BENEFIT_GETFIRST_CHARGE_ITEMSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_bResult);
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unBuffer.UnPackByte();
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            return len;
        }
    };
    /// <summary>
    /// Carries a result byte, a counted byte string, a counted list of FirstChargeGiftItem records
    /// and a trailing uint; the records encode and decode themselves in the shared buffer.
    /// </summary>
    public class CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC : ProtocolHead
    {
        public byte            m_cResult;                      // 返回值：0：礼包可领取   1：VIP等级不足  >1：出错
        /// <summary>
        /// Decode reads this count and then that many bytes, so it must agree with what
        /// PackByteArray writes for m_aszBuddyDesc.
        /// </summary>
        public short m_aszBuddyDesc_arraylen;
        public byte[]          m_aszBuddyDesc;               // 返回值不为0时才有
        /// <summary>
        /// Encode indexes m_astItem from 0 up to this count, so the count must not exceed the array
        /// length; with 0 no records are written.
        /// </summary>
        public short m_astItem_arraylen;
        public FirstChargeGiftItem[]  m_astItem;                            // 返回值为0：纪录本次奖励 
        public uint            m_dwBuddyBaseID;                                                  // 贵宾天赋ID

        public CMD_BENEFIT_FIRST_CHARGE_ITEMINFOSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer packBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packBuffer.PackByte(m_cResult);
            packBuffer.PackShort(m_aszBuddyDesc_arraylen);
            // Both byte string parts come before the records, so the records start at a position
            // that depends on the string's length.
            packBuffer.PackByteArray(ref m_aszBuddyDesc);
            packBuffer.PackShort(m_astItem_arraylen);

            // The records are not written through packBuffer; each one writes itself into buffer
            // at the packer's current position.
            for (int i = 0; i < m_astItem_arraylen; i++)
            {
                FirstChargeGiftItem t_FirstChargeGiftItem = m_astItem[i];
                // Absolute index in buffer where the next record will start.
                int position = packBuffer.GetCurrentPosition();
                // Room left for the record: buffersize still holds the caller's value here,
                // because it is only overwritten after the loop; e.g. a caller value of 1024 at
                // position 12 leaves 1012.
                int t_currentBufferszie = buffersize - position;
                // The record gets its size by ref, and whatever it leaves there is what moves the
                // outer packer.
                t_FirstChargeGiftItem.Encode(ref buffer, ref t_currentBufferszie, position);
                // Moves the packer past the record, so the next record, and m_dwBuddyBaseID after
                // the loop, are packed behind it instead of over it.
                packBuffer.SetPointOffset(t_currentBufferszie);
            }
            // Comes after all records, so a reader only reaches it once every record has been
            // decoded and stepped over.
            packBuffer.PackInt((int)m_dwBuddyBaseID);
            // The body size here covers the records only because SetPointOffset moved the packer
            // past each one.
            buffersize = packBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);

            int headLen = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref headLen, 0);          
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer unBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_cResult = unBuffer.UnPackByte();
            m_aszBuddyDesc_arraylen = unBuffer.UnPackShort();
            m_aszBuddyDesc = new byte[m_aszBuddyDesc_arraylen];
            // The received count decides how many bytes belong to the description before the
            // record count is read.
            m_aszBuddyDesc = unBuffer.UnPackByteArray(m_aszBuddyDesc_arraylen);
            m_astItem_arraylen = unBuffer.UnPackShort();
            // A negative count from the wire makes this allocation throw OverflowException; 0
            // gives an empty array and no records are read.
            m_astItem = new FirstChargeGiftItem[m_astItem_arraylen];
            for (int i = 0; i < m_astItem_arraylen; i++)
            {
                // Absolute position the unpacker has reached; each record decodes itself from here
                // up to the same tailIndex.
                int positon = unBuffer.GetCurrentPosition();
                FirstChargeGiftItem t_FirstChargeGiftItem = new FirstChargeGiftItem();
                // A fresh record object per slot, so entries in m_astItem never share an instance.
                int t_currentBufferszie = t_FirstChargeGiftItem.Decode(ref buffer, positon, tailIndex);
                // Moves the unpacker by the length the record's Decode returned; without it the
                // next record and m_dwBuddyBaseID would be read from the first record's bytes.
                unBuffer.SetPointOffset(t_currentBufferszie);
                m_astItem[i] = t_FirstChargeGiftItem;
            }
            // Read last, matching its place after the record loop in Encode.
            m_dwBuddyBaseID = (uint)(unBuffer.UnPackInt());
            int len = unBuffer.GetSize();

            this.Len = (ushort)(len + 7);
            int headLen = 7;
            base.Decode(ref buffer, 0, headLen);
            // The returned length includes the record bytes because the unpacker was moved past
            // each one.
            return len;
        }
    };
}
