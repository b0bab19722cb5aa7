/*
 * Converts building and timeline quest state messages to and from a byte buffer. They are a CS
 * request with one building byte for a cooldown reset, a CS update with one entered byte, and an
 * SC reply with a building byte and a show-state byte. Each class packs its byte fields after the
 * 7-byte header in declaration order, sets Len to body plus 7, then lets ProtocolHead fill the
 * header. Decode mirrors this and returns the body length only.
 */
namespace CProto
{
    /// <summary>
    /// 重置建筑冷却时间
    /// </summary>
    public class CMD_QUEST_RESETCS : ProtocolHead
    {
        /// <summary>
        /// Sent as one byte, so building IDs range from 0 to 255.
        /// </summary>
        public byte m_BuildingID;

        public CMD_QUEST_RESETCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_BuildingID);
            buffersize = pbuff.GetSize();
            // Worked example: the one-byte body gives Len 8, and buffersize becomes 8 two lines
            // below.
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_BuildingID = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            // The header is decoded from bytes 0 to 6 of buffer, not from startIndex.
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary>
    /// 更新游戏任务状态（主界面时间轴上的任务）
    /// </summary>
    public class CMD_UPDATE_QUEST_STATECS : ProtocolHead
    {
        public byte m_Entered;

        public CMD_UPDATE_QUEST_STATECS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_Entered);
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
            // The single flag byte; Decode returns 1 for this body.
            m_Entered = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }

    /// <summary>
    /// 更新游戏任务状态（主界面时间轴上的任务）
    /// </summary>
    public class CMD_UPDATE_QUEST_STATESC : ProtocolHead
    {
        public byte m_Building;
        /// <summary>
        /// Packed after m_Building. Swapping the two pack calls without swapping the two unpack
        /// calls would swap the fields on the reading side.
        /// </summary>
        public byte m_ShowState;

        public CMD_UPDATE_QUEST_STATESC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_Building);
            pbuff.PackByte(m_ShowState);
            buffersize = pbuff.GetSize();
            // Two bytes of body give Len 9.
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }
        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_Building = pbuff.UnPackByte();
            // Read in the same order as Encode wrote them: building first, then show state.
            m_ShowState = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }
}
