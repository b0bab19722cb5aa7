/*
 * Turns quest messages into bytes and back: each class derives from ProtocolHead, keeps its
 * payload in public fields and overrides Encode and Decode. Encode packs the body with TPackBuffer
 * from startIndex + 7, sets Len to the packed size plus 7, then has base.Encode write the 7-byte
 * header at index 0. Decode reads the same fields in the same order with TUnpackBuffer from
 * startIndex + 7 to tailIndex, then the header, and returns the body size. Nested SimpleQuestInfo
 * and QuestTarget values read and write the shared buffer themselves, and the outer packer or
 * reader is moved past them with SetPointOffset. Nothing on the wire names a field, so both
 * methods must keep one order.
 */
namespace CProto
{
    /// <summary>
    /// 查询任务列表
    /// </summary>
    public class CMD_QUERY_QUESTLISTSC: ProtocolHead
    {
        /// <summary>
        /// Written as the short prefix and used as the loop bound in both directions. On Encode it
        /// must not exceed m_SimpleQuestInfoList.Length or indexing throws, and any elements past
        /// it are simply not sent.
        /// </summary>
        public short m_SimpleQuestInfoList_arraylen;
        /// <summary>
        /// Decode replaces this with a new array holding one new SimpleQuestInfo per entry. On
        /// Encode it may be null only while the count is zero, because the loop never indexes it
        /// then.
        /// </summary>
        public SimpleQuestInfo[] m_SimpleQuestInfoList;
        //constructor
        public CMD_QUERY_QUESTLISTSC()
        {
        }
        /// <summary>
        /// Packs the body after a 7-byte gap, then writes the header into that gap. On entry
        /// buffersize marks the end of the usable region, since buffersize - curpos below is the
        /// room left for a nested element. On return it is the packed size plus 7: a 10-byte body
        /// returns 17 and sets Len to 17.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            // The body starts 7 bytes in so the header, whose length field depends on the body,
            // can be filled in afterwards.
            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            // The count goes first so Decode can size its array before reading any element.
            pDataStreamWriter.PackShort((short)m_SimpleQuestInfoList_arraylen);
            for (int i = 0; i < m_SimpleQuestInfoList_arraylen; i++)
            {
                SimpleQuestInfo Temp1 = m_SimpleQuestInfoList[i];
                // Each element writes straight into buffer at the packer's current position, so
                // the packer cannot see those bytes by itself.
                int curpos = pDataStreamWriter.GetCurrentPosition();
                // Room available to the element: the end of the usable region minus the element's
                // start.
                int pPackageSize = buffersize - curpos;
                // pPackageSize is passed by ref, so the element's Encode can replace the room
                // available with the size it reports, and that value drives the next line.
                Temp1.Encode(ref buffer, ref pPackageSize, curpos);
                // Moves the packer past the element so the next element starts after it and
                // GetSize includes it.
                pDataStreamWriter.SetPointOffset(pPackageSize);
            }
            buffersize = pDataStreamWriter.GetSize();//length

            // Len is a ushort, so a total above 65535 wraps: a 65530-byte body gives 65537 and Len
            // becomes 1.
            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            // From here buffersize tells the caller the size of the whole message, header
            // included.
            buffersize += 7;
            // The header is written last, at index 0 with 7 as its size, so header and body sit
            // next to each other only when startIndex is 0. Len is assigned beforehand so the
            // header encoding sees the final total.
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the body from startIndex + 7 up to tailIndex in Encode's order, then the header
        /// from index 0. It returns only the size GetSize reports, without the 7 header bytes,
        /// unlike the buffersize Encode hands back.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            // A negative count makes the array allocation below throw OverflowException; zero
            // gives an empty array and skips the loop.
            m_SimpleQuestInfoList_arraylen = pDataStreamReader.UnPackShort();
            m_SimpleQuestInfoList = new SimpleQuestInfo[m_SimpleQuestInfoList_arraylen];
            for (int i = 0; i < m_SimpleQuestInfoList_arraylen; i++)
            {
                // Each element decodes itself from buffer at the reader's position, bounded by the
                // same tailIndex as the whole message.
                int curpos = pDataStreamReader.GetCurrentPosition();
                SimpleQuestInfo Temp = new SimpleQuestInfo();
                int unpacksize = Temp.Decode(ref buffer, curpos, tailIndex);
                // The size the element returns advances the reader, so the next element starts
                // right after it.
                pDataStreamReader.SetPointOffset(unpacksize);
                m_SimpleQuestInfoList[i] = Temp;
            }
            int buffersize = pDataStreamReader.GetSize();//length

            // Len is rebuilt from the body size before base.Decode reads the header.
            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            // Callers that need the full message length add the 7 header bytes themselves or use
            // Len.
            return buffersize;
        }
    }

    /// <summary>
    /// 接受任务请求
    /// </summary>
    public class CMD_ACCEPT_QUESTCS : ProtocolHead
    {
        /// <summary>
        /// Packed as a signed int and cast back to uint on Decode; in C#'s default unchecked
        /// context the bits survive, so 3000000000 goes out as -1294967296 and decodes to
        /// 3000000000 again.
        /// </summary>
        public uint m_dwQuestID;
        //constructor
        public CMD_ACCEPT_QUESTCS()
        {
        }
        /// <summary>
        /// The body is only the quest id, so a 4-byte int body gives Len and the returned
        /// buffersize of 11.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwQuestID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Mirrors Encode with one int read and returns the body size only.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 接受任务回复
    /// </summary>
    public class CMD_ACCEPT_QUESTSC : ProtocolHead
    {
        /// <summary>
        /// Packed first, before the error message, and read back first by Decode.
        /// </summary>
        public byte m_result;
        /// <summary>
        /// Must equal m_errorMessage.Length: Encode writes this count and then the whole array,
        /// while Decode reads exactly this many bytes, so a mismatch shifts every later field,
        /// including the nested quest info.
        /// </summary>
        public short m_errorMessage_arraylen;
        public byte[] m_errorMessage;
        /// <summary>
        /// Has no count or presence flag: Encode writes it every time and Decode creates a new one
        /// every time.
        /// </summary>
        public SimpleQuestInfo m_SimpleQuestInfo;
        //constructor
        public CMD_ACCEPT_QUESTSC()
        {
        }
        /// <summary>
        /// Body layout: result byte, short length, the error bytes, then the nested quest info
        /// written in place right after them.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_result);

            pDataStreamWriter.PackShort((short)m_errorMessage_arraylen);
            // PackByteArray is given the array, not the count above, so the two values are kept in
            // step only by the caller.
            pDataStreamWriter.PackByteArray(ref m_errorMessage);

            // Same in-place nested write as the list messages: the room left is buffersize minus
            // the current position, and the size the nested Encode reports advances the packer.
            int curpos = pDataStreamWriter.GetCurrentPosition();
            int pPackageSize = buffersize - curpos;
            m_SimpleQuestInfo.Encode(ref buffer, ref pPackageSize, curpos);
            pDataStreamWriter.SetPointOffset(pPackageSize);
            
            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads in Encode's order; the nested info starts wherever the error bytes end, so a wrong
        /// length misplaces it.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_result = pDataStreamReader.UnPackByte();

            m_errorMessage_arraylen = pDataStreamReader.UnPackShort();
            // A negative length throws OverflowException at this allocation.
            m_errorMessage = new byte[m_errorMessage_arraylen];
            m_errorMessage = pDataStreamReader.UnPackByteArray(m_errorMessage_arraylen);

            m_SimpleQuestInfo = new SimpleQuestInfo();
            int curpos = pDataStreamReader.GetCurrentPosition();
            // tailIndex is passed through unchanged, so the nested Decode is bounded by the end of
            // the whole message.
            int unpacksize = m_SimpleQuestInfo.Decode(ref buffer, curpos, tailIndex);
            pDataStreamReader.SetPointOffset(unpacksize);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 服务器推送新任务
    /// </summary>
    public class CMD_PUSH_QUESTSC : ProtocolHead
    {
        /// <summary>
        /// The body consists of this nested value alone.
        /// </summary>
        public SimpleQuestInfo m_SimpleQuestInfo;
        //constructor
        public CMD_PUSH_QUESTSC()
        {
        }
        /// <summary>
        /// Nothing is packed before the nested value, so it starts at the packer's initial position
        /// and the body size is whatever size it reports.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            int curpos = pDataStreamWriter.GetCurrentPosition();
            int pPackageSize = buffersize - curpos;
            m_SimpleQuestInfo.Encode(ref buffer, ref pPackageSize, curpos);
            pDataStreamWriter.SetPointOffset(pPackageSize);

            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Mirrors Encode: a new SimpleQuestInfo decodes itself at the body start and its returned
        /// size becomes the body size.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_SimpleQuestInfo = new SimpleQuestInfo();
            int curpos = pDataStreamReader.GetCurrentPosition();
            int unpacksize = m_SimpleQuestInfo.Decode(ref buffer, curpos, tailIndex);
            pDataStreamReader.SetPointOffset(unpacksize);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 放弃任务请求
    /// </summary>
    public class CMD_GIVEUP_QUESTCS : ProtocolHead
    {
        /// <summary>
        /// Same signed-int round trip as the quest id of CMD_ACCEPT_QUESTCS.
        /// </summary>
        public uint m_dwQuestID;
        //constructor
        public CMD_GIVEUP_QUESTCS()
        {
        }
        /// <summary>
        /// Body layout matches CMD_ACCEPT_QUESTCS: one packed int.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwQuestID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 放弃任务回复
    /// </summary>
    public class CMD_GIVEUP_QUESTSC : ProtocolHead
    {
        /// <summary>
        /// The only body field, so with a one-byte body Len comes to 8.
        /// </summary>
        public byte m_result;
        //constructor
        public CMD_GIVEUP_QUESTSC()
        {
        }
        /// <summary>
        /// Packs the single result byte, then the header as in every message here.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_result);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_result = pDataStreamReader.UnPackByte();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 提交任务请求
    /// </summary>
    public class CMD_SUBMIT_QUESTCS : ProtocolHead
    {
        /// <summary>
        /// Packed before m_dwQuestID and read back in that order; both are ints, so swapping the
        /// order on one side would swap the values without any error.
        /// </summary>
        public uint m_dwBuildingID;
        public uint m_dwQuestID;
        //constructor
        public CMD_SUBMIT_QUESTCS()
        {
        }
        /// <summary>
        /// Body layout: building id then quest id, each as a signed int.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwBuildingID);

            pDataStreamWriter.PackInt((int)m_dwQuestID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the two ints in Encode's order and casts each back to uint.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwBuildingID = (uint)pDataStreamReader.UnPackInt();

            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 提交任务回复
    /// </summary>
    public class CMD_SUBMIT_QUESTSC : ProtocolHead
    {
        public byte m_result;
        public uint m_dwQuestID;
        /// <summary>
        /// Byte count for m_errorMessage; it must match the array's length, as in
        /// CMD_ACCEPT_QUESTSC, or Decode reads the wrong number of bytes.
        /// </summary>
        public short m_errorMessage_arraylen;
        public byte[] m_errorMessage;
        //constructor
        public CMD_SUBMIT_QUESTSC()
        {
        }
        /// <summary>
        /// Body layout: result byte, quest id as int, short count, then the raw error bytes.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_result);

            pDataStreamWriter.PackInt((int)m_dwQuestID);

            pDataStreamWriter.PackShort((short)m_errorMessage_arraylen);
            pDataStreamWriter.PackByteArray(ref m_errorMessage);

            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_result = pDataStreamReader.UnPackByte();

            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            m_errorMessage_arraylen = pDataStreamReader.UnPackShort();
            m_errorMessage = new byte[m_errorMessage_arraylen];
            // The result of UnPackByteArray becomes the field, sized by the count just read.
            m_errorMessage = pDataStreamReader.UnPackByteArray(m_errorMessage_arraylen);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 任务执行情况推送
    /// </summary>
    public class CMD_UPDATE_QUESTSC : ProtocolHead
    {
        /// <summary>
        /// Both ids travel as signed ints and return as uint, as with the other uint fields here.
        /// </summary>
        public uint m_dwTaskID;
        public uint m_accomplishCount;
        /// <summary>
        /// Has no count: Encode writes it every time after the two ints and Decode creates a new
        /// one every time.
        /// </summary>
        public QuestTarget m_QuestTarget;
        //constructor
        public CMD_UPDATE_QUESTSC()
        {
        }
        /// <summary>
        /// Body layout: two ints, then the nested target written in place after them.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwTaskID);

            pDataStreamWriter.PackInt((int)m_accomplishCount);

            // The nested target gets the room from its start to the end of the usable region, and
            // its reported size advances the packer.
            int curpos = pDataStreamWriter.GetCurrentPosition();
            int pPackageSize = buffersize - curpos;
            m_QuestTarget.Encode(ref buffer, ref pPackageSize, curpos);
            pDataStreamWriter.SetPointOffset(pPackageSize);

            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the two ints, then lets a new QuestTarget decode itself where they end.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwTaskID = (uint)pDataStreamReader.UnPackInt();

            m_accomplishCount = (uint)pDataStreamReader.UnPackInt();

            // A new instance is created on each Decode.
            m_QuestTarget = new QuestTarget();
            int curpos = pDataStreamReader.GetCurrentPosition();
            int unpacksize = m_QuestTarget.Decode(ref buffer, curpos, tailIndex);
            pDataStreamReader.SetPointOffset(unpacksize);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 任务列表推送
    /// </summary>
    public class CMD_QUEST_INFOSC: ProtocolHead
    {
        /// <summary>
        /// Count for the nested list, which comes first on the wire; on Encode it must not exceed
        /// the array's length.
        /// </summary>
        public short m_dwAcceptedQuest_arraylen;
        public SimpleQuestInfo[] m_dwAcceptedQuest;
        /// <summary>
        /// Byte count for m_SubmittedQuest. It is read after all accepted entries, so its position
        /// depends on the size each nested entry reports.
        /// </summary>
        public short m_SubmittedQuest_arraylen;
        public byte[] m_SubmittedQuest;
        //constructor
        public CMD_QUEST_INFOSC()
        {
        }
        /// <summary>
        /// Two counted sections back to back: the nested quest list, then a count and raw bytes.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackShort((short)m_dwAcceptedQuest_arraylen);
            for (int i = 0; i < m_dwAcceptedQuest_arraylen; i++)
            {
                SimpleQuestInfo Temp1 = m_dwAcceptedQuest[i];
                int curpos = pDataStreamWriter.GetCurrentPosition();
                int pPackageSize = buffersize - curpos;
                Temp1.Encode(ref buffer, ref pPackageSize, curpos);
                pDataStreamWriter.SetPointOffset(pPackageSize);
            }
            // Packed after the loop, so SetPointOffset must have moved the packer past every
            // element for this count to land after the last one.
            pDataStreamWriter.PackShort((short)m_SubmittedQuest_arraylen);
            pDataStreamWriter.PackByteArray(ref m_SubmittedQuest);

            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Decodes the nested list entry by entry, then the count and the raw bytes, and returns
        /// the body size.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwAcceptedQuest_arraylen = pDataStreamReader.UnPackShort();
            m_dwAcceptedQuest = new SimpleQuestInfo[m_dwAcceptedQuest_arraylen];
            for (int i = 0; i < m_dwAcceptedQuest_arraylen; i++)
            {
                int curpos = pDataStreamReader.GetCurrentPosition();
                SimpleQuestInfo Temp = new SimpleQuestInfo();
                int unpacksize = Temp.Decode(ref buffer, curpos, tailIndex);
                pDataStreamReader.SetPointOffset(unpacksize);
                m_dwAcceptedQuest[i] = Temp;
            }
            // A negative count makes the byte array allocation below throw OverflowException.
            m_SubmittedQuest_arraylen = pDataStreamReader.UnPackShort();
            m_SubmittedQuest = new byte[m_SubmittedQuest_arraylen];
            m_SubmittedQuest = pDataStreamReader.UnPackByteArray(m_SubmittedQuest_arraylen);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 一键任务请求
    /// </summary>
    public class CMD_BULLETIN_ONEKEY_QUESTCS : ProtocolHead
    {
        /// <summary>
        /// Packed before m_dwQuestID; the order is the same as in CMD_SUBMIT_QUESTCS.
        /// </summary>
        public uint m_dwBuildingID;
        public uint m_dwQuestID;
        //constructor
        public CMD_BULLETIN_ONEKEY_QUESTCS()
        {
        }
        /// <summary>
        /// Body layout: building id then quest id as two ints, mirrored by Decode.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwBuildingID);

            pDataStreamWriter.PackInt((int)m_dwQuestID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwBuildingID = (uint)pDataStreamReader.UnPackInt();

            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 一键任务回复
    /// </summary>
    public class CMD_BULLETIN_ONEKEY_QUESTSC : ProtocolHead
    {
        public byte m_result;
        public uint m_dwQuestID;
        public short m_errorMessage_arraylen;
        public byte[] m_errorMessage;
        //constructor
        public CMD_BULLETIN_ONEKEY_QUESTSC()
        {
        }
        /// <summary>
        /// Body layout matches CMD_SUBMIT_QUESTSC: result byte, quest id, short count, raw error
        /// bytes.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_result);

            pDataStreamWriter.PackInt((int)m_dwQuestID);

            pDataStreamWriter.PackShort((short)m_errorMessage_arraylen);
            pDataStreamWriter.PackByteArray(ref m_errorMessage);

            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_result = pDataStreamReader.UnPackByte();

            m_dwQuestID = (uint)pDataStreamReader.UnPackInt();

            m_errorMessage_arraylen = pDataStreamReader.UnPackShort();
            m_errorMessage = new byte[m_errorMessage_arraylen];
            m_errorMessage = pDataStreamReader.UnPackByteArray(m_errorMessage_arraylen);

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 请求Npc可用状态
    /// </summary>
    public class CMD_FESTIVAL_NPCCONFIGCS: ProtocolHead
    {
        /// <summary>
        /// Packed and read like any other field, so this message's body holds one byte.
        /// </summary>
        public byte m_dwDummy;
        //constructor
        public CMD_FESTIVAL_NPCCONFIGCS()
        {
        }
        /// <summary>
        /// Packs the single byte, then the header.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_dwDummy);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwDummy = pDataStreamReader.UnPackByte();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// npc可用状态回复
    /// </summary>
    public class CMD_FESTIVAL_NPCCONFIGSC: ProtocolHead
    {
        /// <summary>
        /// The three bytes travel in declaration order: m_NPC1Clickable, m_NPC2Clickable, then
        /// m_DisplayScene.
        /// </summary>
        public byte m_NPC1Clickable;
        public byte m_NPC2Clickable;
        public byte m_DisplayScene;
        //constructor
        public CMD_FESTIVAL_NPCCONFIGSC()
        {
        }
        /// <summary>
        /// Body layout: three single bytes, so a one-byte-per-field body gives Len of 10.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackByte((byte)m_NPC1Clickable);

            pDataStreamWriter.PackByte((byte)m_NPC2Clickable);

            pDataStreamWriter.PackByte((byte)m_DisplayScene);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        /// <summary>
        /// Reads the three bytes in Encode's order; reordering either side swaps values without any
        /// error.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_NPC1Clickable = pDataStreamReader.UnPackByte();

            m_NPC2Clickable = pDataStreamReader.UnPackByte();

            m_DisplayScene = pDataStreamReader.UnPackByte();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

    /// <summary>
    /// 获取npc告示版任务请求
    /// </summary>
    public class CMD_TACTICS_INFOCS: ProtocolHead
    {
        /// <summary>
        /// Packed as a signed int and cast back to uint, with the same round trip as the quest ids.
        /// </summary>
        public uint m_dwObjectID;
        //constructor
        public CMD_TACTICS_INFOCS()
        {
        }
        /// <summary>
        /// Body layout: one int, then the header.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {

            Protocol.TPackBuffer pDataStreamWriter = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);


            pDataStreamWriter.PackInt((int)m_dwObjectID);


            buffersize = pDataStreamWriter.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度


            int startPackIndex = 7;/*Len(2) + nCheckID(1) +  DataClientID(2) + BigCmd(1) + SmallCmd(1)*/
            buffersize += 7;
            base.Encode(ref buffer, ref startPackIndex, 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer pDataStreamReader = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);


            m_dwObjectID = (uint)pDataStreamReader.UnPackInt();

            int buffersize = pDataStreamReader.GetSize();//length

            Len = (ushort)(buffersize + 7);//总长度

            int startUnPackIndex = 7;
            base.Decode(ref buffer, 0, startUnPackIndex);
            return buffersize;
        }
    }

}
