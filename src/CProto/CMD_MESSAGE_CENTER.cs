/*
 * Converts message-center and offline-bag messages to and from a byte buffer. Two are list syncs,
 * each an Int16 count followed by that many MessageInfo or OfflineBagPkg records. The rest are
 * paired CS/SC classes carrying an Int32 message ID, where the SC form adds an Int32 result. Every
 * class writes its body from 7 bytes past startIndex, sets Len to body size plus 7, and has
 * ProtocolHead handle the 7-byte header at the start of buffer. Decode reads the same fields in
 * the same order and returns the body length without the header. List records encode and decode
 * themselves, each reporting its size so the packer can step over it.
 */
using System;

namespace CProto
{
    public class CMD_MESSAGE_SYNSC : ProtocolHead
    {
        /// <summary>
        /// Must be kept equal to the number of entries in m_MessageList before Encode, because the
        /// loop runs on this count alone.
        /// </summary>
        public Int16 m_MessageList_arraylen;
        public MessageInfo[] m_MessageList;

        public CMD_MESSAGE_SYNSC()
        {
        }

        //Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Written before the records so the reader can allocate its array first.
            pbuff.PackShort(m_MessageList_arraylen);
            for (int i = 0; i < m_MessageList_arraylen; i++)
            {
                MessageInfo refMessageInfo = m_MessageList[i];
                int offsetMessageInfo = pbuff.GetCurrentPosition();
                // Room left for this record. buffersize still holds the entry capacity here
                // because it is only overwritten after the loop ends.
                int buffersizeMessageInfo = buffersize - offsetMessageInfo;
                // MessageInfo writes into the same buffer at the given position and returns its
                // own byte count through buffersizeMessageInfo.
                refMessageInfo.Encode(ref buffer, ref buffersizeMessageInfo, offsetMessageInfo);
                pbuff.SetPointOffset(buffersizeMessageInfo);
            }
            // Worked example, with a 2-byte count: three records of 10 bytes each give 2 + 30 = 32
            // body bytes and Len 39.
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
            m_MessageList_arraylen = (Int16)pbuff.UnPackShort();
            // A count of 0 leaves an empty array and skips the loop, so the reader sits just after
            // the count.
            m_MessageList = new MessageInfo[m_MessageList_arraylen];
            for (int i = 0; i < m_MessageList_arraylen; i++)
            {
                int offsetMessageInfo = pbuff.GetCurrentPosition();
                m_MessageList[i] = new MessageInfo();
                // The size returned here moves the reader to the next record; a record that
                // misreports its size shifts every later read.
                int offsetValueMessageInfo = m_MessageList[i].Decode(ref buffer, offsetMessageInfo, tailIndex);
                pbuff.SetPointOffset(offsetValueMessageInfo);
            }
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }

    public class CMD_MESSAGE_DELCS : ProtocolHead
    {
        /// <summary>
        /// The only body field; with a 4-byte int the body is 4 bytes and Len is 11.
        /// </summary>
        public Int32 m_dwMessageID;

        public CMD_MESSAGE_DELCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackInt(m_dwMessageID);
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
            // Reads back the single int Encode wrote; the body holds nothing else.
            m_dwMessageID = pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }


    public class CMD_MESSAGE_DELSC : ProtocolHead
    {
        public Int32 m_dwMessageID;
        /// <summary>
        /// Packed right after the ID, so Decode must read the ID first to land on it.
        /// </summary>
        public Int32 m_dwResult;

        public CMD_MESSAGE_DELSC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackInt(m_dwMessageID);
            pbuff.PackInt(m_dwResult);
            buffersize = pbuff.GetSize();
            // Worked example, with 4-byte ints: the two ints give an 8-byte body, Len 15, and
            // buffersize 15 on return.
            Len = (ushort)(buffersize + 7);//len包含了头部，所以Len要加上头的长度
            int offset = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref offset, 0);
        }
        //Decode是解消息包函数
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pbuff = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwMessageID = pbuff.UnPackInt();
            m_dwResult = pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }

    public class CMD_OFFLINE_BAG_SYNSC : ProtocolHead
    {
        /// <summary>
        /// Count of OfflineBagPkg records. Encode reads exactly this many array slots, so it must
        /// not exceed m_OfflineBagList.Length.
        /// </summary>
        public Int16 m_OfflineBagList_arraylen;
        public OfflineBagPkg[] m_OfflineBagList;

        public CMD_OFFLINE_BAG_SYNSC()
        {
        }

        //Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            pbuff.PackShort(m_OfflineBagList_arraylen);
            for (int i = 0; i < m_OfflineBagList_arraylen; i++)
            {
                OfflineBagPkg refOfflineBagPkg = m_OfflineBagList[i];
                int offsetOfflineBagPkg = pbuff.GetCurrentPosition();
                // Each bag record is given the space left after the current position and reports
                // back how much of it it used.
                int buffersizeOfflineBagPkg = buffersize - offsetOfflineBagPkg;
                refOfflineBagPkg.Encode(ref buffer, ref buffersizeOfflineBagPkg, offsetOfflineBagPkg);
                // Without this step the next record would be written over the one just packed.
                pbuff.SetPointOffset(buffersizeOfflineBagPkg);
            }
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
            m_OfflineBagList_arraylen = (Int16)pbuff.UnPackShort();
            // The array is rebuilt on every Decode, replacing whatever m_OfflineBagList held
            // before.
            m_OfflineBagList = new OfflineBagPkg[m_OfflineBagList_arraylen];
            for (int i = 0; i < m_OfflineBagList_arraylen; i++)
            {
                int offsetOfflineBagPkg = pbuff.GetCurrentPosition();
                m_OfflineBagList[i] = new OfflineBagPkg();
                int offsetValueOfflineBagPkg = m_OfflineBagList[i].Decode(ref buffer, offsetOfflineBagPkg, tailIndex);
                // Advances by the length the bag record says it consumed, so the next record
                // starts right after it.
                pbuff.SetPointOffset(offsetValueOfflineBagPkg);
            }
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }
    }

    public class CMD_OFFLINE_BAG_GETCS : ProtocolHead
    {
        public Int32 m_dwMessageID;

        public CMD_OFFLINE_BAG_GETCS()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Same one-int layout as the delete request: a 4-byte body and Len 11 with a 4-byte
            // int.
            pbuff.PackInt(m_dwMessageID);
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
            // The only field; with a 4-byte int, Decode returns 4 for this body.
            m_dwMessageID = pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return ilen;
        }

    }


    public class CMD_OFFLINE_BAG_GETSC : ProtocolHead
    {
        public Int32 m_dwMessageID;
        public Int32 m_dwResult;

        public CMD_OFFLINE_BAG_GETSC()
        {
        }
        ///Encode是打包消息函数
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer pbuff = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Same two-int layout as the delete reply: the ID first, then the result.
            pbuff.PackInt(m_dwMessageID);
            pbuff.PackInt(m_dwResult);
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
            m_dwMessageID = pbuff.UnPackInt();
            m_dwResult = pbuff.UnPackInt();
            int ilen = pbuff.GetSize();
            Len = (ushort)(ilen + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            // Returns the body length only (8 with 4-byte ints); the caller adds 7 to skip the
            // whole message.
            return ilen;
        }

    }

}
