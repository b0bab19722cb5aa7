/*
 * Defines fixed-layout network messages that derive from ProtocolHead, covering gang bids,
 * distribution and boss settlement, consume stats, device ids, enliven quests, activity boards and
 * wing info. Each Encode packs its fields in declared order into the body, which starts 7 bytes
 * past startIndex. It then sets Len to body plus 7, returns that total through buffersize, and has
 * the base class write the 7-byte header at offset 0. Each Decode reads the same fields in the
 * same order from startIndex+7, sets Len the same way, has the base read the header, and returns
 * the body size only. No tags are written, so the field order in a class's Encode and Decode must
 * stay identical. Nested types and struct arrays are handed the shared buffer and the current
 * cursor to encode or decode themselves in place.
 */
namespace CProto
{
    /// <summary>
    /// Message whose body is a single int result.
    /// </summary>
    public class CMD_SSID_GANG_BIDSC : ProtocolHead
    {
        public int m_dwResult;
        public CMD_SSID_GANG_BIDSC()
        {
        }

        /// <summary>
        /// On entry buffersize is the capacity handed to TPackBuffer; on return it is header plus
        /// body.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            // The body starts 7 bytes in so the header can be filled after the body length is
            // known.
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackInt(m_dwResult);
			// GetSize gives the body bytes packed so far, and buffersize is overwritten with it
			// before the header is counted.
			buffersize = tTPackBuffer.GetSize();
			// Len counts header plus body; the ushort cast wraps, so a 65530-byte body gives
			// 65537, stored as 1.
			Len = (ushort)(buffersize + 7);
			// A separate local is passed by ref to base.Encode, so the header encoder cannot
			// change the total kept in buffersize.
			int _tem_len = 7;
			// The 7 is added only after Len is set, so the caller gets the full message size with
			// the header included.
			buffersize += 7;
            // The header goes in last, at offset 0, after Len holds its final value.
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        /// <summary>
        /// Reads the body from startIndex+7 up to tailIndex; unlike Encode, the returned count
        /// leaves out the 7 header bytes.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_dwResult = tTUnpackBuffer.UnPackInt();
			// The body size is taken after every field is read, so it covers exactly what this
			// Decode consumed.
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            // base.Decode runs after Len is computed, so whatever it assigns to header fields
            // replaces the values set above.
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one gang id.
    /// </summary>
    public class CMD_SSID_GANG_BID_MAPCS : ProtocolHead
    {
        public uint m_dwGangId;
        public CMD_SSID_GANG_BID_MAPCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The unchecked cast keeps all 32 bits, so 4294967295 goes out as -1.
			tTPackBuffer.PackInt((int)m_dwGangId);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// Casting back to uint restores the value, so -1 read here becomes 4294967295 again.
			m_dwGangId = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one GangMaps value encoded by that type itself.
    /// </summary>
    public class CMD_SSID_GANG_BID_MAPSC : ProtocolHead
    {
        public GangMaps m_stBidMap;
        public CMD_SSID_GANG_BID_MAPSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			{
				// The nested value is written at the pack buffer's current position and not at a
				// fixed offset.
				int cursor = tTPackBuffer.GetCurrentPosition();
				// buffersize still holds the incoming capacity here, so size is the room left from
				// the cursor to the end.
				int size = buffersize-cursor;
				// The nested Encode writes into the same buffer and reports its own size back
				// through size.
				m_stBidMap.Encode(ref buffer, ref size,cursor);
				// SetPointOffset gets the nested size, so GetSize below counts the nested bytes.
				tTPackBuffer.SetPointOffset(size);
			}
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// A new instance is made on each Decode, so values from an earlier message are not
			// carried into this one.
			m_stBidMap = new GangMaps();
			{
				int cursor = tTUnpackBuffer.GetCurrentPosition();
				// The nested Decode reads from the current position up to the same tailIndex, and
				// its return value is fed to SetPointOffset.
				int result = m_stBidMap.Decode(ref buffer, cursor, tailIndex);
				tTUnpackBuffer.SetPointOffset(result);
			}
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is four 32-bit values: gang id, role id, destination role id and
    /// m_dwDadi.
    /// </summary>
    public class CMD_SSID_GANG_DISTRIBUTIONCS : ProtocolHead
    {
        public uint m_dwGangId;
        public uint m_dwRoleId;
        public uint m_dwDstRoleId;
        public int m_dwDadi;
        public CMD_SSID_GANG_DISTRIBUTIONCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            // The four values are packed in a fixed order that Decode repeats; swapping two calls
            // would swap the fields on the receiving side.
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackInt((int)m_dwGangId);
			tTPackBuffer.PackInt((int)m_dwRoleId);
			tTPackBuffer.PackInt((int)m_dwDstRoleId);
			// m_dwDadi is already an int, so it needs no cast, unlike the three uint ids before
			// it.
			tTPackBuffer.PackInt(m_dwDadi);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The uint casts restore ids that went out as negative ints, for example -2 becomes
			// 4294967294.
			m_dwGangId = (uint)tTUnpackBuffer.UnPackInt();
			m_dwRoleId = (uint)tTUnpackBuffer.UnPackInt();
			m_dwDstRoleId = (uint)tTUnpackBuffer.UnPackInt();
			m_dwDadi = tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is a result, a destination role id and m_dwDadi, in that order.
    /// </summary>
    public class CMD_SSID_GANG_DISTRIBUTIONSC : ProtocolHead
    {
        public int m_dwResult;
        public uint m_dwDstRoleId;
        public int m_dwDadi;
        public CMD_SSID_GANG_DISTRIBUTIONSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The result is packed first, and Decode reads it first.
			tTPackBuffer.PackInt(m_dwResult);
			tTPackBuffer.PackInt((int)m_dwDstRoleId);
			tTPackBuffer.PackInt(m_dwDadi);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// Reads in the same order as Encode; the field count is fixed, so no length is read.
			m_dwResult = tTUnpackBuffer.UnPackInt();
			m_dwDstRoleId = (uint)tTUnpackBuffer.UnPackInt();
			m_dwDadi = tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is just the int m_dummy.
    /// </summary>
    public class CMD_SSID_GANG_BOSS_SETTLE_QUERYCS : ProtocolHead
    {
        public int m_dummy;
        public CMD_SSID_GANG_BOSS_SETTLE_QUERYCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// m_dummy is packed like any other field, so this body always carries one int even
			// though nothing else is sent.
			tTPackBuffer.PackInt(m_dummy);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The value read here is stored in m_dummy like any other field.
			m_dummy = tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is a byte result, a gang id, then a nested WorldBossDungeonRefresh.
    /// </summary>
    public class CMD_SSID_GANG_BOSS_SETTLE_QUERYSC : ProtocolHead
    {
        public byte m_cResult;
        public uint m_dwGangId;
        public WorldBossDungeonRefresh m_stGangBossSettle;
        public CMD_SSID_GANG_BOSS_SETTLE_QUERYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The result is packed as a single byte before the int, and Decode reads them in the
			// same order.
			tTPackBuffer.PackByte(m_cResult);
			tTPackBuffer.PackInt((int)m_dwGangId);
			{
				// The nested settlement data is placed right after the gang id at the current
				// cursor.
				int cursor = tTPackBuffer.GetCurrentPosition();
				// The room left is measured from the original capacity, which buffersize still
				// holds until GetSize replaces it below.
				int size = buffersize-cursor;
				m_stGangBossSettle.Encode(ref buffer, ref size,cursor);
				// The nested size is applied before GetSize, so the body length includes the
				// settlement data.
				tTPackBuffer.SetPointOffset(size);
			}
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// UnPackByte mirrors PackByte; reading an int here would shift every later field.
			m_cResult = tTUnpackBuffer.UnPackByte();
			m_dwGangId = (uint)tTUnpackBuffer.UnPackInt();
			// Creating the instance first gives Decode an object to fill.
			m_stGangBossSettle = new WorldBossDungeonRefresh();
			{
				int cursor = tTUnpackBuffer.GetCurrentPosition();
				// The nested Decode is bounded by the same tailIndex as the outer message.
				int result = m_stGangBossSettle.Decode(ref buffer, cursor, tailIndex);
				tTUnpackBuffer.SetPointOffset(result);
			}
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with three length-prefixed byte strings and two ints; each string is a short count
    /// followed by that many bytes.
    /// </summary>
    public class CMD_CONSUMESTAT_CHARGEOKSC : ProtocolHead
    {
        /// <summary>
        /// This count is written as given, not taken from the array's Length, so it must match
        /// m_szOrderId; for a 5-byte order id it must be 5.
        /// </summary>
        public short m_szOrderId_arraylen;
        public byte[] m_szOrderId;
        public short m_szItemName_arraylen;
        public byte[] m_szItemName;
        public int m_nCurrency;
        public int m_nVCurrency;
        public short m_szPayType_arraylen;
        public byte[] m_szPayType;
        public CMD_CONSUMESTAT_CHARGEOKSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// Each count goes out immediately before its bytes, which is the order Decode expects.
			tTPackBuffer.PackShort(m_szOrderId_arraylen);
			// The array is passed by ref to PackByteArray, which writes its bytes after the count.
			tTPackBuffer.PackByteArray(ref m_szOrderId);
			tTPackBuffer.PackShort(m_szItemName_arraylen);
			tTPackBuffer.PackByteArray(ref m_szItemName);
			// The two currency ints follow the item name and come before the pay type string.
			tTPackBuffer.PackInt(m_nCurrency);
			tTPackBuffer.PackInt(m_nVCurrency);
			tTPackBuffer.PackShort(m_szPayType_arraylen);
			tTPackBuffer.PackByteArray(ref m_szPayType);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The count read here decides how many bytes the next call consumes, so a wrong count
			// puts every later field out of step.
			m_szOrderId_arraylen = tTUnpackBuffer.UnPackShort();
			// A negative count read from the buffer makes this allocation throw an
			// OverflowException.
			m_szOrderId = new byte[m_szOrderId_arraylen];
			// The array that is kept is the one UnPackByteArray returns, sized by the count.
			m_szOrderId = tTUnpackBuffer.UnPackByteArray(m_szOrderId_arraylen);
			m_szItemName_arraylen = tTUnpackBuffer.UnPackShort();
			m_szItemName = new byte[m_szItemName_arraylen];
			m_szItemName = tTUnpackBuffer.UnPackByteArray(m_szItemName_arraylen);
			m_nCurrency = tTUnpackBuffer.UnPackInt();
			m_nVCurrency = tTUnpackBuffer.UnPackInt();
			// The pay type string is last, so its bytes end the body.
			m_szPayType_arraylen = tTUnpackBuffer.UnPackShort();
			m_szPayType = new byte[m_szPayType_arraylen];
			m_szPayType = tTUnpackBuffer.UnPackByteArray(m_szPayType_arraylen);
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with one length-prefixed string followed by a count and a price.
    /// </summary>
    public class CMD_CONSUMESTAT_CONSUMESC : ProtocolHead
    {
        public short m_szConsumePoint_arraylen;
        public byte[] m_szConsumePoint;
        public int m_nCount;
        public int m_nPrice;
        public CMD_CONSUMESTAT_CONSUMESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// As in the other string fields, m_szConsumePoint_arraylen has to agree with the array
			// it prefixes.
			tTPackBuffer.PackShort(m_szConsumePoint_arraylen);
			tTPackBuffer.PackByteArray(ref m_szConsumePoint);
			// Count and price follow the string bytes directly, so their position depends on the
			// string's length.
			tTPackBuffer.PackInt(m_nCount);
			tTPackBuffer.PackInt(m_nPrice);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The string length is read first because the two ints after it start only once its
			// bytes are skipped.
			m_szConsumePoint_arraylen = tTUnpackBuffer.UnPackShort();
			m_szConsumePoint = new byte[m_szConsumePoint_arraylen];
			m_szConsumePoint = tTUnpackBuffer.UnPackByteArray(m_szConsumePoint_arraylen);
			m_nCount = tTUnpackBuffer.UnPackInt();
			m_nPrice = tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }


    /// <summary>
    /// Message with one length-prefixed string followed by an amount.
    /// </summary>
    public class CMD_CONSUMESTAT_REWARDSC : ProtocolHead
    {
        public short m_szConsumePoint_arraylen;
        public byte[] m_szConsumePoint;
        public int m_nAmount;
        public CMD_CONSUMESTAT_REWARDSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The same count-then-bytes layout is used for every string field here.
			tTPackBuffer.PackShort(m_szConsumePoint_arraylen);
			tTPackBuffer.PackByteArray(ref m_szConsumePoint);
			tTPackBuffer.PackInt(m_nAmount);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_szConsumePoint_arraylen = tTUnpackBuffer.UnPackShort();
			m_szConsumePoint = new byte[m_szConsumePoint_arraylen];
			m_szConsumePoint = tTUnpackBuffer.UnPackByteArray(m_szConsumePoint_arraylen);
			// The amount is the last field and is read only after the string bytes.
			m_nAmount = tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with four length-prefixed device identifier strings packed back to back.
    /// </summary>
    public class CMD_GETDEVICEINFO_UDIDCS : ProtocolHead
    {
        public short m_szMACOrIDFA_arraylen;
        public byte[] m_szMACOrIDFA;
        public short m_szIDFA_arraylen;
        public byte[] m_szIDFA;
        public short m_szIDFV_arraylen;
        public byte[] m_szIDFV;
        public short m_szOpenUDID_arraylen;
        public byte[] m_szOpenUDID;
        public CMD_GETDEVICEINFO_UDIDCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The four strings go out in a fixed order, each with its own count, and Decode reads
			// them in that order.
			tTPackBuffer.PackShort(m_szMACOrIDFA_arraylen);
			tTPackBuffer.PackByteArray(ref m_szMACOrIDFA);
			tTPackBuffer.PackShort(m_szIDFA_arraylen);
			tTPackBuffer.PackByteArray(ref m_szIDFA);
			tTPackBuffer.PackShort(m_szIDFV_arraylen);
			tTPackBuffer.PackByteArray(ref m_szIDFV);
			tTPackBuffer.PackShort(m_szOpenUDID_arraylen);
			tTPackBuffer.PackByteArray(ref m_szOpenUDID);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// Each count must be read before its bytes; an empty identifier has count 0 and
			// consumes no bytes.
			m_szMACOrIDFA_arraylen = tTUnpackBuffer.UnPackShort();
			m_szMACOrIDFA = new byte[m_szMACOrIDFA_arraylen];
			m_szMACOrIDFA = tTUnpackBuffer.UnPackByteArray(m_szMACOrIDFA_arraylen);
			m_szIDFA_arraylen = tTUnpackBuffer.UnPackShort();
			m_szIDFA = new byte[m_szIDFA_arraylen];
			m_szIDFA = tTUnpackBuffer.UnPackByteArray(m_szIDFA_arraylen);
			m_szIDFV_arraylen = tTUnpackBuffer.UnPackShort();
			m_szIDFV = new byte[m_szIDFV_arraylen];
			m_szIDFV = tTUnpackBuffer.UnPackByteArray(m_szIDFV_arraylen);
			m_szOpenUDID_arraylen = tTUnpackBuffer.UnPackShort();
			m_szOpenUDID = new byte[m_szOpenUDID_arraylen];
			m_szOpenUDID = tTUnpackBuffer.UnPackByteArray(m_szOpenUDID_arraylen);
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one uid.
    /// </summary>
    public class CMD_ENLIVEN_QUEST_QUERYCS : ProtocolHead
    {
        public uint m_uiUid;
        public CMD_ENLIVEN_QUEST_QUERYCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The uid keeps its bit pattern through the int cast, as the uint cast in Decode
			// undoes it.
			tTPackBuffer.PackInt((int)m_uiUid);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiUid = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with a result, the current enliven value, then two counted lists of SDailyQuest and
    /// SDailyAward.
    /// </summary>
    public class CMD_ENLIVEN_QUEST_QUERYSC : ProtocolHead
    {
        public uint m_uiResult;
        public uint m_uiCurEnlivenValue;
        public short m_aDailyQuestList_arraylen;
        public SDailyQuest[] m_aDailyQuestList;
        public short m_aDailyAwardList_arraylen;
        public SDailyAward[] m_aDailyAwardList;
        public CMD_ENLIVEN_QUEST_QUERYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackInt((int)m_uiResult);
			tTPackBuffer.PackInt((int)m_uiCurEnlivenValue);
			// The list count is written from its own field before the elements, and the decoder
			// uses it to size the array.
			tTPackBuffer.PackShort(m_aDailyQuestList_arraylen);
			// The loop runs to the count field, so the array must hold at least that many elements
			// or indexing throws; a count of 0 writes no elements.
			for(int i = 0; i < m_aDailyQuestList_arraylen; ++i)
			{
				SDailyQuest tmp = m_aDailyQuestList[i];
				{
					int cursor = tTPackBuffer.GetCurrentPosition();
					// Room is recomputed for each element from the fixed capacity and the cursor,
					// which moves forward with every element.
					int size = buffersize-cursor;
					tmp.Encode(ref buffer, ref size,cursor);
					// Each element's size is applied before the next cursor is read, so elements
					// sit back to back.
					tTPackBuffer.SetPointOffset(size);
				}
			}
			// The award list count comes only after every quest element, so the quest elements
			// must be fully written first.
			tTPackBuffer.PackShort(m_aDailyAwardList_arraylen);
			for(int i = 0; i < m_aDailyAwardList_arraylen; ++i)
			{
				SDailyAward tmp = m_aDailyAwardList[i];
				{
					int cursor = tTPackBuffer.GetCurrentPosition();
					int size = buffersize-cursor;
					tmp.Encode(ref buffer, ref size,cursor);
					tTPackBuffer.SetPointOffset(size);
				}
			}
			// GetSize now covers both counts and every nested element.
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiResult = (uint)tTUnpackBuffer.UnPackInt();
			m_uiCurEnlivenValue = (uint)tTUnpackBuffer.UnPackInt();
			m_aDailyQuestList_arraylen = tTUnpackBuffer.UnPackShort();
			// A count of 0 gives an empty array, not null, and the loop is skipped.
			m_aDailyQuestList = new SDailyQuest[m_aDailyQuestList_arraylen];
			for(int i = 0; i < m_aDailyQuestList_arraylen; ++i)
			{
				SDailyQuest tmp = new SDailyQuest();
				{
					int cursor = tTUnpackBuffer.GetCurrentPosition();
					// Each element decodes itself from the current cursor up to tailIndex.
					int result = tmp.Decode(ref buffer, cursor, tailIndex);
					tTUnpackBuffer.SetPointOffset(result);
				}
				// The element is stored only after it has been decoded and the position moved past
				// it.
				m_aDailyQuestList[i] = tmp;
			}
			// The award count is read only once every quest element has been consumed.
			m_aDailyAwardList_arraylen = tTUnpackBuffer.UnPackShort();
			m_aDailyAwardList = new SDailyAward[m_aDailyAwardList_arraylen];
			for(int i = 0; i < m_aDailyAwardList_arraylen; ++i)
			{
				SDailyAward tmp = new SDailyAward();
				{
					int cursor = tTUnpackBuffer.GetCurrentPosition();
					int result = tmp.Decode(ref buffer, cursor, tailIndex);
					tTUnpackBuffer.SetPointOffset(result);
				}
				m_aDailyAwardList[i] = tmp;
			}
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one quest id.
    /// </summary>
    public class CMD_ENLIVEN_QUEST_COMPLETECS : ProtocolHead
    {
        public uint m_uiQuestID;
        public CMD_ENLIVEN_QUEST_COMPLETECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackInt((int)m_uiQuestID);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiQuestID = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is four uint values: result, quest id, current total enliven value and
    /// m_uiNum.
    /// </summary>
    public class CMD_ENLIVEN_QUEST_COMPLETESC : ProtocolHead
    {
        public uint m_uiResult;
        public uint m_uiQuestID;
        public uint m_uiCurToltalEnlivenVal;
        public uint m_uiNum;
        public CMD_ENLIVEN_QUEST_COMPLETESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// Every value is cast to int for PackInt, which keeps the bits of uint values above
			// int.MaxValue.
			tTPackBuffer.PackInt((int)m_uiResult);
			tTPackBuffer.PackInt((int)m_uiQuestID);
			tTPackBuffer.PackInt((int)m_uiCurToltalEnlivenVal);
			tTPackBuffer.PackInt((int)m_uiNum);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// Reads the four values in the same order as Encode.
			m_uiResult = (uint)tTUnpackBuffer.UnPackInt();
			m_uiQuestID = (uint)tTUnpackBuffer.UnPackInt();
			m_uiCurToltalEnlivenVal = (uint)tTUnpackBuffer.UnPackInt();
			m_uiNum = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one award id.
    /// </summary>
    public class CMD_ENLIVEN_GET_AWARDCS : ProtocolHead
    {
        public uint m_uiAwardID;
        public CMD_ENLIVEN_GET_AWARDCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackInt((int)m_uiAwardID);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiAwardID = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is a result and an award id.
    /// </summary>
    public class CMD_ENLIVEN_GET_AWARDSC : ProtocolHead
    {
        public uint m_uiResult;
        public uint m_uiAwardID;
        public CMD_ENLIVEN_GET_AWARDSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The result comes before the award id, and Decode reads them in that order.
			tTPackBuffer.PackInt((int)m_uiResult);
			tTPackBuffer.PackInt((int)m_uiAwardID);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiResult = (uint)tTUnpackBuffer.UnPackInt();
			m_uiAwardID = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is a single byte result.
    /// </summary>
    public class CMD_ACTIVITYBOARD_AWARD_SPLASHSC : ProtocolHead
    {
        public byte m_uiResult;
        public CMD_ACTIVITYBOARD_AWARD_SPLASHSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// Only one byte is packed here, so the body is shorter than in the int-result
			// messages.
			tTPackBuffer.PackByte(m_uiResult);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_uiResult = tTUnpackBuffer.UnPackByte();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message whose body is one uint.
    /// </summary>
    public class CMD_ACTIVITYBOARD_TEXTCS : ProtocolHead
    {
        public uint m_nReserveed; // 保留
        public CMD_ACTIVITYBOARD_TEXTCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The value is still packed and read, so the body always carries this int.
			tTPackBuffer.PackInt((int)m_nReserveed);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_nReserveed = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with two length-prefixed byte strings, a title and a description.
    /// </summary>
    public class CMD_ACTIVITYBOARD_TEXTSC : ProtocolHead
    {
        public short m_Title_arraylen;
        public byte[] m_Title;
        public short m_szDesc_arraylen;
        public byte[] m_szDesc;
        public CMD_ACTIVITYBOARD_TEXTSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The title count and bytes come before the description, and each count must match its
			// array.
			tTPackBuffer.PackShort(m_Title_arraylen);
			tTPackBuffer.PackByteArray(ref m_Title);
			tTPackBuffer.PackShort(m_szDesc_arraylen);
			tTPackBuffer.PackByteArray(ref m_szDesc);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The title is read completely before the description count, since that count starts
			// where the title bytes end.
			m_Title_arraylen = tTUnpackBuffer.UnPackShort();
			m_Title = new byte[m_Title_arraylen];
			m_Title = tTUnpackBuffer.UnPackByteArray(m_Title_arraylen);
			m_szDesc_arraylen = tTUnpackBuffer.UnPackShort();
			m_szDesc = new byte[m_szDesc_arraylen];
			m_szDesc = tTUnpackBuffer.UnPackByteArray(m_szDesc_arraylen);
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }

    /// <summary>
    /// Message with two bytes, a 16-bit value and a 32-bit value, in that order.
    /// </summary>
    public class CMD_MIRACLE_INFOSC : ProtocolHead
    {
        public byte m_bWingID; // 翅膀ID
        public byte m_bWingStar; // 翅膀星星
        public ushort m_wWingMerit; // 功勋值
        public uint m_dwLuckyReset; // 距离下次幸运重置
        public CMD_MIRACLE_INFOSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex) {
            Protocol.TPackBuffer tTPackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
			tTPackBuffer.PackByte(m_bWingID);
			tTPackBuffer.PackByte(m_bWingStar);
			// The ushort goes out as a short with its bits kept, so 40000 is packed as -25536.
			tTPackBuffer.PackShort((short)m_wWingMerit);
			tTPackBuffer.PackInt((int)m_dwLuckyReset);
			buffersize = tTPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int _tem_len = 7;
			buffersize += 7;
            base.Encode(ref buffer, ref _tem_len, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex) {
            Protocol.TUnpackBuffer tTUnpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_bWingID = tTUnpackBuffer.UnPackByte();
			m_bWingStar = tTUnpackBuffer.UnPackByte();
			// Casting back to ushort turns -25536 into 40000 again.
			m_wWingMerit = (ushort)tTUnpackBuffer.UnPackShort();
			// The 32-bit value is the last field and closes the body.
			m_dwLuckyReset = (uint)tTUnpackBuffer.UnPackInt();
			int _tem_ret = tTUnpackBuffer.GetSize();
			Len = (ushort)(_tem_ret + 7);
			int _tem_len = 7;
            base.Decode(ref buffer, 0, _tem_len);
			return _tem_ret;
        }
    }
}
