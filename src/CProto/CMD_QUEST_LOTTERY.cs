/*
 * Converts lottery messages to and from a byte buffer. They are a draw request with quest and
 * selection IDs, its result with four uint fields and an Int16-counted list of SQuestFinishAward
 * records, and a crystal exchange request with its one-uint result. Unsigned fields go on the wire
 * as Int32 and are cast back to uint on Decode. Each class packs after the 7-byte header, sets Len
 * to body plus 7 and then has ProtocolHead handle the header; Decode returns the body length
 * without it.
 */
using System;

namespace CProto
{
    /// <summary>
    /// 请求抽一次奖
    /// </summary>
    public class CMD_QUEST_LOTTERYCS : ProtocolHead
    {
        public uint m_uiQestID;
        public uint m_iSelID;

        public CMD_QUEST_LOTTERYCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The uint-to-Int32 cast keeps the bits: 3000000000 goes out as -1294967296, and
            // Decode's (uint) cast restores 3000000000.
            pbuff.PackInt((Int32)m_uiQestID);
            pbuff.PackInt((Int32)m_iSelID);
            // Worked example, with 4-byte ints: the two ints give an 8-byte body and Len 15.
            buffersize = pbuff.GetSize();
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_uiQestID = (uint)pbuff.UnPackInt();
            m_iSelID = (uint)pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary> 发抽一次奖的结果
    /// </summary>
    public class CMD_QUEST_LOTTERYSC : ProtocolHead
    {
        public uint m_iResult;
        public uint m_iSeqID;
        public uint m_iQuestID;
        public uint m_iSelID;
        /// <summary>
        /// Count of award records. Encode indexes m_aAwards up to this value, so it must not exceed
        /// the array's length.
        /// </summary>
        public Int16 m_aAwards_arraylen;
        public SQuestFinishAward[] m_aAwards;

        public CMD_QUEST_LOTTERYSC()
        {
        }

        //Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackInt((Int32)m_iResult);
            pbuff.PackInt((Int32)m_iSeqID);
            pbuff.PackInt((Int32)m_iQuestID);
            pbuff.PackInt((Int32)m_iSelID);
            // The count follows the four ints, so with 4-byte ints and a 2-byte count the fixed
            // part of the body is 18 bytes before any award.
            pbuff.PackShort(m_aAwards_arraylen);
            for (int i = 0; i < m_aAwards_arraylen; i++)
            {
                SQuestFinishAward refSQuestFinishAward = m_aAwards[i];
                int offsetSQuestFinishAward = pbuff.GetCurrentPosition();
                // Room left for this award, measured from the entry capacity that buffersize still
                // holds inside the loop.
                int buffersizeSQuestFinishAward = buffersize - offsetSQuestFinishAward;
                refSQuestFinishAward.Encode(ref buffer, ref buffersizeSQuestFinishAward, offsetSQuestFinishAward);
                // Advances the packer by the bytes the award reported writing, so awards are laid
                // out back to back.
                pbuff.SetPointOffset(buffersizeSQuestFinishAward);
            }
            // Worked example: three awards of 9 bytes each after the 18 fixed bytes give 18 + 27 =
            // 45 body bytes and Len 52.
            buffersize = pbuff.GetSize();
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }
        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_iResult = (uint)pbuff.UnPackInt();
            m_iSeqID = (uint)pbuff.UnPackInt();
            m_iQuestID = (uint)pbuff.UnPackInt();
            m_iSelID = (uint)pbuff.UnPackInt();
            m_aAwards_arraylen = (Int16)pbuff.UnPackShort();
            // A count of 0 leaves an empty array; a negative count read from the wire makes this
            // allocation throw.
            m_aAwards = new SQuestFinishAward[m_aAwards_arraylen];
            for (int i = 0; i < m_aAwards_arraylen; i++)
            {
                int offsetSQuestFinishAward = pbuff.GetCurrentPosition();
                m_aAwards[i] = new SQuestFinishAward();
                // The length returned by the award moves the reader to the next award.
                int offsetValueSQuestFinishAward = m_aAwards[i].Decode(ref buffer, offsetSQuestFinishAward, tailIndex);
                pbuff.SetPointOffset(offsetValueSQuestFinishAward);
            }
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }

    /// <summary>
    /// 请求兑换水晶消息
    /// </summary>
    public class CMD_QUEST_LOTTERY_CHANGECS : ProtocolHead
    {
        public uint m_uiCrystalNum;
        public uint m_uiQuestID;

        public CMD_QUEST_LOTTERY_CHANGECS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Crystal count first, then quest ID; Decode must read them in that order.
            pbuff.PackInt((Int32)m_uiCrystalNum);
            pbuff.PackInt((Int32)m_uiQuestID);
            buffersize = pbuff.GetSize();
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_uiCrystalNum = (uint)pbuff.UnPackInt();
            m_uiQuestID = (uint)pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary>
    /// 请求兑换水晶消息返回
    /// </summary>
    public class CMD_QUEST_LOTTERY_CHANGESC : ProtocolHead
    {
        public uint m_iResult;

        public CMD_QUEST_LOTTERY_CHANGESC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackInt((Int32)m_iResult);
            buffersize = pbuff.GetSize();
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }
        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The result is the only field: with a 4-byte int, a 4-byte body and Len 11.
            m_iResult = (uint)pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }
}
