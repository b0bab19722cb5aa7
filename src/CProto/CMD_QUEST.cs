/*
 * Converts the quest star upgrade messages to and from a byte buffer. The CS message carries only
 * a quest ID; the SC message carries the quest ID, the new star byte and a nested QuestAward. Both
 * write the body after a 7-byte header and let ProtocolHead handle that header once Len (body plus
 * 7) is known.
 */
using System;

namespace CProto
{
    /// <summary>
    /// 提升任务星级，消息号：CS
    /// </summary>
    public class CMD_QUEST_REFRESH_STARCS : ProtocolHead
    {
        public ushort m_QuestID;

        public CMD_QUEST_REFRESH_STARCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The ushort is sent as an Int16 and cast back in Decode, so IDs up to 65535 survive
            // the round trip unchanged.
            pbuff.PackShort((Int16)m_QuestID);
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
            m_QuestID = (ushort)pbuff.UnPackShort();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary>
    /// 提升任务星级，消息号：SC
    /// </summary>
    public class CMD_QUEST_REFRESH_STARSC : ProtocolHead
    {
        public ushort m_QuestID;
        public byte m_star;
        public QuestAward m_QuestAward;

        public CMD_QUEST_REFRESH_STARSC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackShort((Int16)m_QuestID);
            pbuff.PackByte(m_star);
            int offsetm_QuestAward = pbuff.GetCurrentPosition();
            int buffersizem_QuestAward = buffersize - offsetm_QuestAward;
            // QuestAward writes itself at the current position into the room still left and
            // reports its byte count; the next line uses that count to move the packer past it.
            m_QuestAward.Encode(ref buffer, ref buffersizem_QuestAward, offsetm_QuestAward);
            pbuff.SetPointOffset(buffersizem_QuestAward);
            // Worked example, with a 2-byte ID: the ID, the 1-byte star and a 7-byte award give a
            // 10-byte body and Len 17.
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
            m_QuestID = (ushort)pbuff.UnPackShort();
            m_star = pbuff.UnPackByte();
            // A new QuestAward is created on every Decode, replacing any earlier one.
            m_QuestAward = new QuestAward();
            int m_QuestAwardoffset = pbuff.GetCurrentPosition();
            // The length the award reports consuming advances the reader, so the GetSize call
            // below includes the award.
            int m_QuestAwardValue = m_QuestAward.Decode(ref buffer, m_QuestAwardoffset, tailIndex);
            pbuff.SetPointOffset(m_QuestAwardValue);
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }
}
