/*
 * Request and reply messages for activities, army ranks and relations, each deriving from
 * ProtocolHead, are turned into bytes in a shared buffer and read back from it. Every Encode
 * leaves 7 bytes for the header and packs its body fields through a Protocol.TPackBuffer starting
 * at startIndex + 7. It then sets Len to the body size plus 7 and calls base.Encode with a size of
 * 7 at index 0. Every Decode mirrors this by unpacking the same fields in the same order with a
 * Protocol.TUnpackBuffer, setting Len, reading the header through base.Decode and returning the
 * body size alone. Nested records are encoded or decoded in place at the cursor, and the cursor is
 * then moved on by the size they report.
 */
namespace CProto
{
    /// <summary>
    /// Reply holding only a list of ActivityRewardRecoveryInfo records: a short count followed by
    /// each record's own encoding, one after another.
    /// </summary>
    public class CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC : ProtocolHead
    {
        /// <summary>
        /// Count written ahead of the records. Encode walks this many entries of
        /// m_activityRewardRecoveryInfo rather than the array's Length, so it must not exceed that
        /// Length or the indexing throws.
        /// </summary>
        public short m_activityRewardRecoveryInfo_arraylen;

        public ActivityRewardRecoveryInfo[] m_activityRewardRecoveryInfo;

        public CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC()
        {
        }

        /// <summary>
        /// buffersize comes in as the capacity and goes out as the whole message size, header
        /// included. For example, if the two records each encode to 12 bytes and the count takes 2,
        /// GetSize gives 26, Len becomes 33 and buffersize returns 33.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // Packing starts 7 bytes past startIndex so that the header can be written afterwards,
            // once the body length is known.
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort(this.m_activityRewardRecoveryInfo_arraylen);
            for (int i = 0; i < (int)this.m_activityRewardRecoveryInfo_arraylen; i++)
            {
                ActivityRewardRecoveryInfo activityRewardRecoveryInfo = this.m_activityRewardRecoveryInfo[i];
                // The space offered to the nested record is the capacity minus the current cursor
                // position.
                int currentPosition = tpackBuffer.GetCurrentPosition();
                int num = buffersize - currentPosition;
                // The record's Encode gets num by ref, and whatever it leaves there is passed to
                // SetPointOffset, so the next record or field is packed after this one instead of
                // over it.
                activityRewardRecoveryInfo.Encode(ref buffer, ref num, currentPosition);
                tpackBuffer.SetPointOffset(num);
            }
            // At this point GetSize is the body length only. The 7 header bytes are added twice
            // below, once into Len and once into buffersize, so both describe the full message.
            buffersize = tpackBuffer.GetSize();
            // Len is a ushort, so a body longer than 65528 bytes wraps. For example, a body of
            // 65529 bytes gives 65536, which is stored as 0 and no longer matches buffersize.
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            // The header is encoded last, with a size of 7 at buffer index 0, so that it sees the
            // Len value just computed.
            base.Encode(ref buffer, ref num2, 0);
        }

        /// <summary>
        /// Reads the body between startIndex + 7 and tailIndex and returns its size without the 7
        /// header bytes, while Len is set with them included.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_activityRewardRecoveryInfo_arraylen = tunpackBuffer.UnPackShort();
            // A new array is allocated on every decode. A count of zero gives an empty array, and
            // a negative count read from the buffer makes this allocation throw OverflowException.
            this.m_activityRewardRecoveryInfo = new ActivityRewardRecoveryInfo[(int)this.m_activityRewardRecoveryInfo_arraylen];
            for (int i = 0; i < (int)this.m_activityRewardRecoveryInfo_arraylen; i++)
            {
                int currentPosition = tunpackBuffer.GetCurrentPosition();
                ActivityRewardRecoveryInfo activityRewardRecoveryInfo = new ActivityRewardRecoveryInfo();
                // Each record decodes itself from the current cursor and returns how far it read.
                // Passing that value to SetPointOffset keeps the outer unpacker aligned for the
                // next record.
                int num = activityRewardRecoveryInfo.Decode(ref buffer, currentPosition, tailIndex);
                tunpackBuffer.SetPointOffset(num);
                this.m_activityRewardRecoveryInfo[i] = activityRewardRecoveryInfo;
            }
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num2 = 7;
            // The header is parsed from bytes 0 to 7 of the buffer after the body fields have
            // already been filled in.
            base.Decode(ref buffer, 0, num2);
            return size;
        }
    }

    /// <summary>
    /// Request naming an activity and a reward type. The int is packed before the byte, and Decode
    /// must read them in that same order.
    /// </summary>
    public class CMD_QUERY_GET_ACTIVITY_REWARDCS : ProtocolHead
    {
        public int m_nActID;

        public byte m_cType;

        public CMD_QUERY_GET_ACTIVITY_REWARDCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackInt(this.m_nActID);
            tpackBuffer.PackByte(this.m_cType);
            buffersize = tpackBuffer.GetSize();
            // As in every message here, Len and the returned buffersize both equal the body size
            // plus the 7-byte header.
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_nActID = tunpackBuffer.UnPackInt();
            this.m_cType = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Reply to the reward request. It echoes m_nActID and m_cType, then gives gold, exp and
    /// contribution amounts, two item lists, a cost and the current recovery records, all in a
    /// fixed order that Decode reads back field for field.
    /// </summary>
    public class CMD_QUERY_GET_ACTIVITY_REWARDSC : ProtocolHead
    {
        public byte m_cResult;

        public int m_nActID;

        public byte m_cType;

        public int m_nGold;

        public int m_nExp;

        public int m_nContribution;

        /// <summary>
        /// Item IDs and item counts are separate arrays with separate length fields. Nothing in
        /// Encode or Decode makes the two counts equal, so any pairing of IDs with counts is up to
        /// the callers.
        /// </summary>
        public short m_nItemID_arraylen;

        public ushort[] m_nItemID;

        public short m_nItemCnt_arraylen;

        public ushort[] m_nItemCnt;

        public ushort m_nCost;

        public short m_activityRewardRecoveryInfo_arraylen;

        public ActivityRewardRecoveryInfo[] m_activityRewardRecoveryInfo;

        public CMD_QUERY_GET_ACTIVITY_REWARDSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.m_cResult);
            tpackBuffer.PackInt(this.m_nActID);
            tpackBuffer.PackByte(this.m_cType);
            tpackBuffer.PackInt(this.m_nGold);
            tpackBuffer.PackInt(this.m_nExp);
            tpackBuffer.PackInt(this.m_nContribution);
            tpackBuffer.PackShort(this.m_nItemID_arraylen);
            // Iterates m_nItemID_arraylen entries, not m_nItemID.Length, so the array must hold at
            // least that many values.
            for (int i = 0; i < (int)this.m_nItemID_arraylen; i++)
            {
                // Each ushort ID is packed as a short. A value above 32767 is written as a
                // negative short and restored by the ushort cast in Decode; for example, 40000 is
                // written as -25536 and read back as 40000.
                tpackBuffer.PackShort((short)this.m_nItemID[i]);
            }
            tpackBuffer.PackShort(this.m_nItemCnt_arraylen);
            for (int i = 0; i < (int)this.m_nItemCnt_arraylen; i++)
            {
                tpackBuffer.PackShort((short)this.m_nItemCnt[i]);
            }
            // m_nCost sits between the item arrays and the recovery list. Moving it on either side
            // would shift every later field for the reader.
            tpackBuffer.PackShort((short)this.m_nCost);
            // The trailing recovery list is packed the same way as in
            // CMD_QUERY_ACTIVITY_REWARD_RECOVERYSC: a count, then each record encoded at the
            // cursor and skipped by the size it reports.
            tpackBuffer.PackShort(this.m_activityRewardRecoveryInfo_arraylen);
            for (int i = 0; i < (int)this.m_activityRewardRecoveryInfo_arraylen; i++)
            {
                ActivityRewardRecoveryInfo activityRewardRecoveryInfo = this.m_activityRewardRecoveryInfo[i];
                int currentPosition = tpackBuffer.GetCurrentPosition();
                int num = buffersize - currentPosition;
                activityRewardRecoveryInfo.Encode(ref buffer, ref num, currentPosition);
                tpackBuffer.SetPointOffset(num);
            }
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_cResult = tunpackBuffer.UnPackByte();
            this.m_nActID = tunpackBuffer.UnPackInt();
            this.m_cType = tunpackBuffer.UnPackByte();
            this.m_nGold = tunpackBuffer.UnPackInt();
            this.m_nExp = tunpackBuffer.UnPackInt();
            this.m_nContribution = tunpackBuffer.UnPackInt();
            this.m_nItemID_arraylen = tunpackBuffer.UnPackShort();
            // Both item arrays are rebuilt from their own counts. A negative count makes the
            // allocation throw OverflowException.
            this.m_nItemID = new ushort[(int)this.m_nItemID_arraylen];
            for (int i = 0; i < (int)this.m_nItemID_arraylen; i++)
            {
                this.m_nItemID[i] = (ushort)tunpackBuffer.UnPackShort();
            }
            this.m_nItemCnt_arraylen = tunpackBuffer.UnPackShort();
            this.m_nItemCnt = new ushort[(int)this.m_nItemCnt_arraylen];
            for (int i = 0; i < (int)this.m_nItemCnt_arraylen; i++)
            {
                this.m_nItemCnt[i] = (ushort)tunpackBuffer.UnPackShort();
            }
            // Read back as a short and cast to ushort, which restores costs above 32767 that were
            // packed as negative shorts.
            this.m_nCost = (ushort)tunpackBuffer.UnPackShort();
            this.m_activityRewardRecoveryInfo_arraylen = tunpackBuffer.UnPackShort();
            this.m_activityRewardRecoveryInfo = new ActivityRewardRecoveryInfo[(int)this.m_activityRewardRecoveryInfo_arraylen];
            for (int i = 0; i < (int)this.m_activityRewardRecoveryInfo_arraylen; i++)
            {
                int currentPosition = tunpackBuffer.GetCurrentPosition();
                ActivityRewardRecoveryInfo activityRewardRecoveryInfo = new ActivityRewardRecoveryInfo();
                int num = activityRewardRecoveryInfo.Decode(ref buffer, currentPosition, tailIndex);
                tunpackBuffer.SetPointOffset(num);
                this.m_activityRewardRecoveryInfo[i] = activityRewardRecoveryInfo;
            }
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num2 = 7;
            base.Decode(ref buffer, 0, num2);
            return size;
        }
    }

    /// <summary>
    /// Notification carrying one ActivityInfo record followed by a single m_fitRoomState byte.
    /// </summary>
    public class CMD_CHANGE_ACTIVITYSC : ProtocolHead
    {
        public ActivityInfo m_activityInfo;

        public byte m_fitRoomState;

        public CMD_CHANGE_ACTIVITYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The nested ActivityInfo is encoded first, directly at the body start, and the byte
            // follows wherever that record ends.
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            int currentPosition = tpackBuffer.GetCurrentPosition();
            int num = buffersize - currentPosition;
            // m_activityInfo must be non-null before Encode runs. Decode always replaces it with a
            // new instance rather than reusing the existing one.
            this.m_activityInfo.Encode(ref buffer, ref num, currentPosition);
            tpackBuffer.SetPointOffset(num);
            tpackBuffer.PackByte(this.m_fitRoomState);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // A fresh ActivityInfo is created before decoding, so any previous instance held by
            // this message is dropped.
            this.m_activityInfo = new ActivityInfo();
            int currentPosition = tunpackBuffer.GetCurrentPosition();
            int offset = this.m_activityInfo.Decode(ref buffer, currentPosition, tailIndex);
            tunpackBuffer.SetPointOffset(offset);
            // The state byte is read only after SetPointOffset has moved past the ActivityInfo
            // bytes. Reading it earlier would take a byte from inside the nested record.
            this.m_fitRoomState = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request to enter an activity, carrying only the activity ID as a ushort packed into a short.
    /// </summary>
    public class CMD_ENTER_ACTIVITYCS : ProtocolHead
    {
        public ushort m_ActivityID;

        public CMD_ENTER_ACTIVITYCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // IDs above 32767 go out as negative shorts and come back intact through the ushort
            // cast in Decode.
            tpackBuffer.PackShort((short)this.m_ActivityID);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_ActivityID = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is only the m_dummy short, so the message still has a body to pack and
    /// unpack.
    /// </summary>
    public class CMD_NEEDWARPOUT_ACTIVITYSC : ProtocolHead
    {
        public ushort m_dummy;

        public CMD_NEEDWARPOUT_ACTIVITYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.m_dummy);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_dummy = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Message carrying an activity ID and a boss hit count, both ushorts packed as shorts, in that
    /// order.
    /// </summary>
    public class CMD_ACTIVITY_BOSSHITCOUNTSC : ProtocolHead
    {
        public ushort m_ActivityID;

        public ushort m_BossHitCount;

        public CMD_ACTIVITY_BOSSHITCOUNTSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.m_ActivityID);
            // The hit count is limited to the ushort range. Counts above 32767 travel as negative
            // shorts and are restored by the cast in Decode.
            tpackBuffer.PackShort((short)this.m_BossHitCount);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_ActivityID = (ushort)tunpackBuffer.UnPackShort();
            this.m_BossHitCount = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request for an activity's settlement. The ID here is a signed int, while the reply below
    /// carries it as a uint.
    /// </summary>
    public class CMD_ACTIVITY_QUERYSETTLECS : ProtocolHead
    {
        public int m_ActivityID;

        public CMD_ACTIVITY_QUERYSETTLECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackInt(this.m_ActivityID);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_ActivityID = tunpackBuffer.UnPackInt();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Settlement reply: a result byte, the activity ID, then a nested WorldBossDungeonRefresh
    /// record held in m_stGangBossSettle.
    /// </summary>
    public class CMD_ACTIVITY_QUERYSETTLESC : ProtocolHead
    {
        public byte m_cResult;

        public uint m_dwActId;

        public WorldBossDungeonRefresh m_stGangBossSettle;

        public CMD_ACTIVITY_QUERYSETTLESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.m_cResult);
            // The uint ID is packed through an int cast and recovered by the uint cast in Decode.
            // For example, 3000000000 is written as -1294967296 and read back as 3000000000.
            tpackBuffer.PackInt((int)this.m_dwActId);
            int currentPosition = tpackBuffer.GetCurrentPosition();
            int num = buffersize - currentPosition;
            // m_stGangBossSettle must be non-null here. It is encoded at the cursor with the
            // remaining capacity, and the cursor is moved by the size it reports.
            this.m_stGangBossSettle.Encode(ref buffer, ref num, currentPosition);
            tpackBuffer.SetPointOffset(num);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_cResult = tunpackBuffer.UnPackByte();
            this.m_dwActId = (uint)tunpackBuffer.UnPackInt();
            // A new WorldBossDungeonRefresh is created on every decode, and the returned offset
            // moves the cursor past it before GetSize is taken.
            this.m_stGangBossSettle = new WorldBossDungeonRefresh();
            int currentPosition = tunpackBuffer.GetCurrentPosition();
            int offset = this.m_stGangBossSettle.Decode(ref buffer, currentPosition, tailIndex);
            tunpackBuffer.SetPointOffset(offset);
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Reply to CMD_ENTER_ACTIVITYCS: the same activity ID followed by a result code, both as
    /// ushorts packed into shorts.
    /// </summary>
    public class CMD_ENTER_ACTIVITYSC : ProtocolHead
    {
        public ushort m_ActivityID;

        public ushort m_Result;

        public CMD_ENTER_ACTIVITYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.m_ActivityID);
            tpackBuffer.PackShort((short)this.m_Result);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_ActivityID = (ushort)tunpackBuffer.UnPackShort();
            this.m_Result = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request whose body is a single reserved byte, so only the message header type distinguishes
    /// it.
    /// </summary>
    public class CMD_ARMYRANK_INFOCS : ProtocolHead
    {
        public byte reserved;

        public CMD_ARMYRANK_INFOCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.reserved);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.reserved = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Army-rank info reply: a short count and that many rankGift bytes, then the step, reason and
    /// result bytes.
    /// </summary>
    public class CMD_ARMYRANK_INFOSC : ProtocolHead
    {
        public short rankGift_arraylen;

        public byte[] rankGift;

        public byte step;

        public byte reason;

        public byte result;

        public CMD_ARMYRANK_INFOSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort(this.rankGift_arraylen);
            // PackByteArray gets only the array, not rankGift_arraylen. Keep the two in agreement,
            // because Decode reads exactly rankGift_arraylen bytes before it reads step.
            tpackBuffer.PackByteArray(ref this.rankGift);
            tpackBuffer.PackByte(this.step);
            tpackBuffer.PackByte(this.reason);
            tpackBuffer.PackByte(this.result);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.rankGift_arraylen = tunpackBuffer.UnPackShort();
            this.rankGift = new byte[(int)this.rankGift_arraylen];
            // UnPackByteArray supplies the array that is kept, reading rankGift_arraylen bytes. A
            // negative count makes the allocation just above throw OverflowException.
            this.rankGift = tunpackBuffer.UnPackByteArray(this.rankGift_arraylen);
            // The three trailing bytes are read in the order step, reason, result, matching the
            // order Encode packs them.
            this.step = tunpackBuffer.UnPackByte();
            this.reason = tunpackBuffer.UnPackByte();
            this.result = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Upgrade request carrying a single reserved byte, laid out exactly like CMD_ARMYRANK_INFOCS.
    /// </summary>
    public class CMD_ARMYRANK_UPGRADECS : ProtocolHead
    {
        public byte reserved;

        public CMD_ARMYRANK_UPGRADECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.reserved);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.reserved = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Upgrade reply with one result byte as its whole body, so Len comes out as that byte plus the
    /// 7 header bytes.
    /// </summary>
    public class CMD_ARMYRANK_UPGRADESC : ProtocolHead
    {
        public byte result;

        public CMD_ARMYRANK_UPGRADESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.result);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.result = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Gift request naming a rank by a ushort ID, packed as a short and restored through the ushort
    /// cast in Decode.
    /// </summary>
    public class CMD_ARMYRANK_GETGIFTCS : ProtocolHead
    {
        public ushort rankID;

        public CMD_ARMYRANK_GETGIFTCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.rankID);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.rankID = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Exam request whose body is only the dummy short.
    /// </summary>
    public class CMD_ARMYRANK_EXAMBODYCS : ProtocolHead
    {
        public ushort dummy;

        public CMD_ARMYRANK_EXAMBODYCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.dummy);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.dummy = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Exam reply: a result byte, a ushort score, then a counted list of ArmyRankExamItem records,
    /// each encoded in place.
    /// </summary>
    public class CMD_ARMYRANK_EXAMBODYSC : ProtocolHead
    {
        public byte result;

        public ushort score;

        public short items_arraylen;

        public ArmyRankExamItem[] items;

        public CMD_ARMYRANK_EXAMBODYSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.result);
            // Scores above 32767 are written as negative shorts and read back correctly through
            // the ushort cast.
            tpackBuffer.PackShort((short)this.score);
            tpackBuffer.PackShort(this.items_arraylen);
            // Walks items_arraylen entries of items, so items must hold at least that many
            // non-null elements.
            for (int i = 0; i < (int)this.items_arraylen; i++)
            {
                ArmyRankExamItem armyRankExamItem = this.items[i];
                int currentPosition = tpackBuffer.GetCurrentPosition();
                int num = buffersize - currentPosition;
                // Each exam item writes at the cursor with the remaining capacity and reports its
                // size through num, and that size advances the outer packer.
                armyRankExamItem.Encode(ref buffer, ref num, currentPosition);
                tpackBuffer.SetPointOffset(num);
            }
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.result = tunpackBuffer.UnPackByte();
            this.score = (ushort)tunpackBuffer.UnPackShort();
            this.items_arraylen = tunpackBuffer.UnPackShort();
            // The items array is sized from the decoded count. Zero gives an empty list, and a
            // negative count throws OverflowException here.
            this.items = new ArmyRankExamItem[(int)this.items_arraylen];
            for (int i = 0; i < (int)this.items_arraylen; i++)
            {
                int currentPosition = tunpackBuffer.GetCurrentPosition();
                ArmyRankExamItem armyRankExamItem = new ArmyRankExamItem();
                // Each item reports how many bytes it consumed, and that amount is fed to
                // SetPointOffset before the next item is read.
                int num = armyRankExamItem.Decode(ref buffer, currentPosition, tailIndex);
                tunpackBuffer.SetPointOffset(num);
                this.items[i] = armyRankExamItem;
            }
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num2 = 7;
            base.Decode(ref buffer, 0, num2);
            return size;
        }
    }

    /// <summary>
    /// Request whose body is only the dummy short, laid out the same as CMD_ARMYRANK_EXAMBODYCS.
    /// </summary>
    public class CMD_ARMYRANK_TESTCS : ProtocolHead
    {
        public ushort dummy;

        public CMD_ARMYRANK_TESTCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.dummy);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.dummy = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request carrying a single RelationInfo record as its entire body.
    /// </summary>
    public class CMD_RELATION_UPDATEINFOCS : ProtocolHead
    {
        public RelationInfo m_info;

        public CMD_RELATION_UPDATEINFOCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            int currentPosition = tpackBuffer.GetCurrentPosition();
            int num = buffersize - currentPosition;
            // m_info must be non-null. Its encoded size, returned through num, becomes the whole
            // body length that GetSize reports.
            this.m_info.Encode(ref buffer, ref num, currentPosition);
            tpackBuffer.SetPointOffset(num);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Decode always builds a new RelationInfo, and the offset it returns sets the body
            // size that this method returns.
            this.m_info = new RelationInfo();
            int currentPosition = tunpackBuffer.GetCurrentPosition();
            int offset = this.m_info.Decode(ref buffer, currentPosition, tailIndex);
            tunpackBuffer.SetPointOffset(offset);
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request for relation info whose body is just the dummy short.
    /// </summary>
    public class CMD_RELATION_GETINFOCS : ProtocolHead
    {
        public ushort dummy;

        public CMD_RELATION_GETINFOCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackShort((short)this.dummy);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.dummy = (ushort)tunpackBuffer.UnPackShort();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Reply carrying one RelationInfo record. Its layout is identical to
    /// CMD_RELATION_UPDATEINFOCS, so only the header can tell the two apart.
    /// </summary>
    public class CMD_RELATION_GETINFOSC : ProtocolHead
    {
        /// <summary>
        ///  关系信息
        /// </summary>
        public RelationInfo m_info;

        public CMD_RELATION_GETINFOSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            int currentPosition = tpackBuffer.GetCurrentPosition();
            int num = buffersize - currentPosition;
            // As in the update request, m_info must be set before encoding, and the cursor is
            // moved by the size the record reports.
            this.m_info.Encode(ref buffer, ref num, currentPosition);
            tpackBuffer.SetPointOffset(num);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num2 = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num2, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            this.m_info = new RelationInfo();
            int currentPosition = tunpackBuffer.GetCurrentPosition();
            int offset = this.m_info.Decode(ref buffer, currentPosition, tailIndex);
            tunpackBuffer.SetPointOffset(offset);
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }

    /// <summary>
    /// Request for a page of a relation list: a type byte followed by a page byte.
    /// </summary>
    public class CMD_RELATION_GETLISTCS : ProtocolHead
    {
        public byte m_cType;

        public byte m_cPage;

        public CMD_RELATION_GETLISTCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer tpackBuffer = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            tpackBuffer.PackByte(this.m_cType);
            tpackBuffer.PackByte(this.m_cPage);
            buffersize = tpackBuffer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int num = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref num, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer tunpackBuffer = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Type is read before page. Swapping either the pack or the unpack order would
            // exchange the two values without any error.
            this.m_cType = tunpackBuffer.UnPackByte();
            this.m_cPage = tunpackBuffer.UnPackByte();
            int size = tunpackBuffer.GetSize();
            this.Len = (ushort)(size + 7);
            int num = 7;
            base.Decode(ref buffer, 0, num);
            return size;
        }
    }
}
