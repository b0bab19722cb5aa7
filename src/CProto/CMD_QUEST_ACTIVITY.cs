/*
 * Converts activity query messages to and from a byte buffer. The CS query sends an Int16 count
 * followed by raw key bytes. The SC reply sends an Int16 count of ActivityInfo records followed by
 * one state byte. A separate request carries a single placeholder byte. Each class packs its body
 * past the 7-byte header, sets Len to body plus 7 and leaves the header to ProtocolHead. Because
 * the reply puts a fixed byte after a variable-length list, the reader only reaches that byte
 * after stepping over every record.
 */
using System;

namespace CProto
{
	#region 查询任务

    /// <summary>
    /// 查询任务完成情况
    /// </summary>
    public class CMD_QUERY_ACTIVITYCS : ProtocolHead
    {
        /// <summary>
        /// Written ahead of the key bytes. It should match m_queryKey.Length: PackByteArray is
        /// given only the array, while Decode reads exactly this many bytes.
        /// </summary>
        public Int16 m_queryKey_arraylen;
        public byte[] m_queryKey;

        public CMD_QUERY_ACTIVITYCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackShort(m_queryKey_arraylen);
            // Worked example, with a 2-byte count: three key bytes with count 3 give a body of 2 +
            // 3 = 5 and Len 12.
            pbuff.PackByteArray(ref m_queryKey);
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
            m_queryKey_arraylen = (Int16)pbuff.UnPackShort();
            m_queryKey = new byte[m_queryKey_arraylen];
            // Takes exactly m_queryKey_arraylen bytes from the reader, so a wrong count shifts
            // everything read after it.
            m_queryKey = pbuff.UnPackByteArray(m_queryKey_arraylen);
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }


    /// <summary>
    /// 查询任务完成情况
    /// </summary>
    public class CMD_QUERY_ACTIVITYSC : ProtocolHead
    {
        public Int16 m_activityInfo_arraylen;
        public ActivityInfo[] m_activityInfo;
        /// <summary>
        /// Packed after the last ActivityInfo record, so its position in the body depends on the
        /// total size of the records.
        /// </summary>
        public byte m_fitRoomState;

        public CMD_QUERY_ACTIVITYSC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackShort(m_activityInfo_arraylen);
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                ActivityInfo refActivityInfo = m_activityInfo[i];
                int offsetActivityInfo = pbuff.GetCurrentPosition();
                int buffersizeActivityInfo = buffersize - offsetActivityInfo;
                refActivityInfo.Encode(ref buffer, ref buffersizeActivityInfo, offsetActivityInfo);
                // Moves past the record so the next record, and finally m_fitRoomState, follow
                // directly.
                pbuff.SetPointOffset(buffersizeActivityInfo);
            }
            // Worked example, with a 2-byte count: two 8-byte records give 2 + 16 + 1 = 19 body
            // bytes and Len 26.
            pbuff.PackByte(m_fitRoomState);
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
            m_activityInfo_arraylen = (Int16)pbuff.UnPackShort();
            m_activityInfo = new ActivityInfo[m_activityInfo_arraylen];
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                int offsetActivityInfo = pbuff.GetCurrentPosition();
                m_activityInfo[i] = new ActivityInfo();
                int offsetValueActivityInfo = m_activityInfo[i].Decode(ref buffer, offsetActivityInfo, tailIndex);
                pbuff.SetPointOffset(offsetValueActivityInfo);
            }
            // Read only after the loop has stepped over every record; reading it earlier would
            // take a byte from inside the first record.
            m_fitRoomState = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }


	 /// <summary>
    /// 活动奖励恢复请求
    /// </summary>
    public class CMD_QUERY_ACTIVITY_REWARD_RECOVERYCS : ProtocolHead
    {
        /// <summary>
        /// The only body byte. Its value is packed and read back unchanged, giving a 1-byte body
        /// and Len 8.
        /// </summary>
        public byte m_dummy;

        public CMD_QUERY_ACTIVITY_REWARD_RECOVERYCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_dummy);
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
            m_dummy = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }
	#endregion

}
