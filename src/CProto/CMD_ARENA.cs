/*
 * Converts arena messages to and from a byte buffer: resetting the cooldown, adding to today's PK
 * count, and requesting and returning the top rank list. Each class packs its fields in
 * declaration order, starting 7 bytes past startIndex. It then sets Len to the body size plus 7
 * and lets the shared ProtocolHead code write or read the 7-byte header at the front of buffer.
 * Encode and Decode of one class must keep the same field order and widths, because nothing on the
 * wire marks where one field ends and the next begins. The rank reply nests TopRankInfo records
 * behind an Int16 count.
 */
using System;

namespace CProto
{
    /// <summary>
    /// 重置竞技场的CD时间。 CS用
    /// </summary>
    public class CMD_RESET_ARENA_COOLTIMECS : ProtocolHead
    {
        /// <summary>
        /// The only body field, packed as a single byte, so the encoded body of this message is 1
        /// byte long.
        /// </summary>
        public byte m_bResetCoolTime;

        public CMD_RESET_ARENA_COOLTIMECS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The packer starts writing after the 7 header bytes and is given the caller's
            // buffersize as the room it may use.
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_bResetCoolTime);
            // buffersize now holds only the body size as counted by the packer; for this one-byte
            // body that is 1.
            buffersize = pbuff.GetSize();
            // Worked example: a 1-byte body gives Len 8. Because of the ushort cast, body plus
            // header must stay at or below 65535 bytes to be kept whole.
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            // On return buffersize is the full message length, header included, so it equals Len
            // (8 here).
            buffersize += 7;
            // The header is written last because it needs the final Len; it goes to offset 0 of
            // buffer, with 7 passed as its size.
            base.Encode(ref buffer, ref offset, 0);
        }

        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            // Reading starts at startIndex + 7, skipping the header bytes, and is bounded by
            // tailIndex.
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResetCoolTime = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            // The header is read from bytes 0 to 6 of buffer, after the body has already fixed
            // Len.
            base.Decode(ref buffer, 0, offset);
            // Returns only the body length (1 here), not Len, so a caller stepping over the whole
            // message must add the 7 header bytes itself.
            return ilen;
        }

    }

    /// <summary>
    /// 重置竞技场的CD时间。后台分析告诉客户端，是否需要弹冷却时间对话框；
    /// </summary>
    public class CMD_RESET_ARENA_COOLTIMESC : ProtocolHead
    {
        /// <summary>
        /// Packed as an Int16. Values above 32767 go out negative and the (ushort) cast in Decode
        /// restores them: 40000 goes out as -25536 and comes back as 40000.
        /// </summary>
        public ushort m_wCoolSeconds;
        public byte m_bIsNeedCool;

        public CMD_RESET_ARENA_COOLTIMESC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackShort((Int16)m_wCoolSeconds);
            pbuff.PackByte(m_bIsNeedCool);
            buffersize = pbuff.GetSize();
            // Worked example, with a 2-byte short: the short and the 1-byte flag make a 3-byte
            // body, so Len is 10.
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The read order mirrors Encode: the short first, then the flag byte.
            m_wCoolSeconds = (ushort)pbuff.UnPackShort();
            m_bIsNeedCool = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary>
    /// 增加今天的竞技次数。 CS用
    /// </summary>
    public class CMD_ADD_TODAY_ARENAPKCOUNTCS : ProtocolHead
    {
        public byte m_bAddPKCount;

        public CMD_ADD_TODAY_ARENAPKCOUNTCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_bAddPKCount);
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
            m_bAddPKCount = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    /// <summary>
    /// 增加今天的竞技次数的结果
    /// </summary>
    public class CMD_ADD_TODAY_ARENAPKCOUNTSC : ProtocolHead
    {
        public byte m_bResult;
        public byte m_bLeftCount;
        public byte m_addedCount;

        public CMD_ADD_TODAY_ARENAPKCOUNTSC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Three single bytes in a fixed order (result, left count, added count) make a 3-byte
            // body and Len 10.
            pbuff.PackByte(m_bResult);
            pbuff.PackByte(m_bLeftCount);
            pbuff.PackByte(m_addedCount);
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
            // The bytes are read back in the same order Encode wrote them; reordering either side
            // swaps the values.
            m_bResult = pbuff.UnPackByte();
            m_bLeftCount = pbuff.UnPackByte();
            m_addedCount = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

        /// <summary>
    /// 请求Top排行
    /// </summary>
    public class CMD_GETTOPRANK_INFOCS : ProtocolHead
    {
        public byte m_RequestTopInfo;

        public CMD_GETTOPRANK_INFOCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackByte(m_RequestTopInfo);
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
            m_RequestTopInfo = pbuff.UnPackByte();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }


    public class CMD_GETTOPRANK_INFOSC : ProtocolHead
    {
        /// <summary>
        /// Must equal the number of records to send. Encode loops on this count, not on
        /// m_stTopRankInfo.Length, so a count larger than the array indexes past its end.
        /// </summary>
        public Int16 m_stTopRankInfo_arraylen;
        public TopRankInfo[] m_stTopRankInfo;

        public CMD_GETTOPRANK_INFOSC()
        {
        }

        //Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The Int16 count goes first so Decode can size its array before reading any record.
            pbuff.PackShort(m_stTopRankInfo_arraylen);
            for (int i = 0; i < m_stTopRankInfo_arraylen; i++)
            {
                TopRankInfo refTopRankInfo = m_stTopRankInfo[i];
                // Each record is written at the packer's current position. buffersize still holds
                // its entry value inside the loop, so buffersize minus this position is the room
                // left.
                int offsetTopRankInfo = pbuff.GetCurrentPosition();
                int buffersizeTopRankInfo = buffersize - offsetTopRankInfo;
                // The record writes into the same buffer and reports the bytes it wrote back
                // through buffersizeTopRankInfo.
                refTopRankInfo.Encode(ref buffer, ref buffersizeTopRankInfo, offsetTopRankInfo);
                // Moves the packer past the record just written so the next record follows without
                // a gap or overlap.
                pbuff.SetPointOffset(buffersizeTopRankInfo);
            }
            // Worked example, with a 2-byte count: two records of 6 bytes each give 2 + 6 + 6 = 14
            // body bytes and Len 21.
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
            m_stTopRankInfo_arraylen = (Int16)pbuff.UnPackShort();
            // A count of 0 gives an empty array and skips the loop; a negative count read from the
            // wire makes this allocation throw.
            m_stTopRankInfo = new TopRankInfo[m_stTopRankInfo_arraylen];
            for (int i = 0; i < m_stTopRankInfo_arraylen; i++)
            {
                int offsetTopRankInfo = pbuff.GetCurrentPosition();
                m_stTopRankInfo[i] = new TopRankInfo();
                // Each record decodes from the reader's position and returns the bytes it
                // consumed, which the next line uses to move on to the following record.
                int offsetValueTopRankInfo = m_stTopRankInfo[i].Decode(ref buffer, offsetTopRankInfo, tailIndex);
                pbuff.SetPointOffset(offsetValueTopRankInfo);
            }
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }

}
