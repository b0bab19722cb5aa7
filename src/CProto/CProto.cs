/*
 * Defines message classes that turn a fixed set of fields into a packet and back, on top of the
 * ProtocolHead base and the TPackBuffer and TUnpackBuffer helpers. Every Encode packs its body
 * starting 7 bytes past startIndex, sets Len to the body size plus 7, and only then calls the base
 * Encode at index 0 with size 7 to write the head, so the head can hold a length that is known
 * only after the body is packed. Every Decode mirrors this: it reads the body in the same field
 * order, sets Len the same way, decodes the head from index 0 to 7 and returns the size the unpack
 * buffer reports. Variable-length parts go out as a 16-bit count followed by that many items.
 * Nested structures encode and decode themselves in place in the same byte array, and the outer
 * cursor is moved by the size they report.
 */
using System;
using UnityEngine;
using Protocol;


//set_modifyProtocol 
namespace CProto
{
    ///set_modifyProtocol
    public class CMD_SET_MODIFYSC : ProtocolHead
    {
        ///修改客户端版本映射
        public ushort  m_nResult; //可取值 1 成功 2 失败 3 没这个版本 

        /// <summary>
        /// Leaves m_nResult at its default 0. Encode sends whatever value the field holds when it
        /// is called, so set it before encoding.
        /// </summary>
        public CMD_SET_MODIFYSC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort((Int16)m_nResult);

            // The ushort was narrowed to Int16 for packing, so values above 32767 travel as
            // negatives, e.g. 40000 becomes -25536, and the UInt16 cast in Decode turns it back
            // into 40000. GetSize is read before the head is counted, so buffersize holds only the
            // body length here.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            // Size of the head region: the base Encode below writes the head starting at index 0,
            // whatever startIndex was.
            int nStartIndex = 7;
            // After this step buffersize is the full packet length and equals Len; a body that
            // GetSize reports as 2 gives 9 for both. The caller reads this total back through the
            // ref parameter.
            buffersize += 7;
            // nStartIndex is passed by ref as the head size, so the base call may change it.
            // Nothing reads it afterwards.
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Fields must be read in exactly the order Encode packed them, because each read
            // advances the same cursor. The UInt16 cast undoes the signed read.
            m_nResult = (UInt16)UnpackBuffer.UnPackShort();
            // Size is taken after the last field and is what Decode returns. Len adds the 7 head
            // bytes to it, the same rule Encode uses.
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            // The head is decoded last, from index 0 with length 7, after Len has been set from
            // the body. The return value is Size in any case.
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//reg_gift_codeProtocol 
namespace CProto
{
    ///reg_gift_codeProtocol
    public class CMD_REG_GIFT_CODECS : ProtocolHead
    {
        ///领取激活码
        public Int16 m_szGIFTCODE_arraylen;
        /// <summary>
        /// Raw bytes of the code. Decode reads back exactly m_szGIFTCODE_arraylen bytes, so when
        /// encoding, the count field must equal this array's length.
        /// </summary>
        public byte[] m_szGIFTCODE;
        /// <summary>
        /// Count starts at 0 and the array at null. Set both before Encode, which passes the array
        /// by ref to PackByteArray.
        /// </summary>
        public CMD_REG_GIFT_CODECS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort(m_szGIFTCODE_arraylen);
            // The count packed just above comes from the field, while PackByteArray gets no count
            // argument and works from the array alone. If they disagree, the receiver reads the
            // wrong number of code bytes. For example, a count of 8 with a 10-byte array leaves 2
            // bytes that are not read as part of the code.
            PackBuffer.PackByteArray(ref m_szGIFTCODE);

            // Body size only: 16-bit count plus code bytes, as measured by the pack buffer.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // A negative count read from the buffer makes the array allocation below throw
            // OverflowException, which ends Decode before the head is read.
            m_szGIFTCODE_arraylen = UnpackBuffer.UnPackShort();
            m_szGIFTCODE = new byte[m_szGIFTCODE_arraylen];
            // The count read above decides how many bytes UnPackByteArray consumes. The field ends
            // up holding the array that call returns.
            m_szGIFTCODE = UnpackBuffer.UnPackByteArray(m_szGIFTCODE_arraylen);
            int Size = UnpackBuffer.GetSize();
            // Len is 16 bits wide. A Size of 32 gives Len 39, but a body larger than 65528 bytes
            // would wrap around in the UInt16 cast.
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//reg_gift_codesProtocol 
namespace CProto
{
    ///reg_gift_codesProtocol
    public class CMD_REG_GIFT_CODESC : ProtocolHead
    {
        ///处理结果
        public ushort  m_nResult; //可取值 1 成功 2 无效使用 3 已过期 4超过领取次数 5已经领过 

        /// <summary>
        /// Carries only a 16-bit result and has the same body layout as CMD_SET_MODIFYSC. The
        /// default 0 is sent unless the field is set.
        /// </summary>
        public CMD_REG_GIFT_CODESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort((Int16)m_nResult);

            // With one short in the body, buffersize here is whatever GetSize reports for that
            // single value.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            // The head is written at index 0 only now, once Len includes both the body and the 7
            // head bytes.
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // UnPackShort gives a signed value, and the UInt16 cast maps it back, e.g. -1 becomes
            // 65535. This lets any ushort code survive the round trip.
            m_nResult = (UInt16)UnpackBuffer.UnPackShort();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//rolelist_updateProtocol 
namespace CProto
{
    ///rolelist_updateProtocol
    public class CMD_ROLELISTUPDATECS : ProtocolHead
    {
        ///获取角色列表
        public byte  m_cNum; //大于0，表示请求todo_num个角色; 等于0，表示请求全部角色 

        /// <summary>
        /// m_cNum defaults to 0. Encode sends the field as it stands, so the 0 case is what goes
        /// out if nothing is set.
        /// </summary>
        public CMD_ROLELISTUPDATECS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackByte(m_cNum);
            // A single byte is the whole body, so Len is 1 plus 7 if PackByte writes one byte.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The byte comes back unchanged. Nothing in this class gives 0 any special treatment;
            // only the code that reads m_cNum does.
            m_cNum = UnpackBuffer.UnPackByte();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//rolelist_updateProtocol 
namespace CProto
{
    ///rolelist_updateProtocol
    public class CMD_ROLELISTUPDATESC : ProtocolHead
    {
        ///角色信息列表
        public Int16 m_stRoleList_arraylen;
        /// <summary>
        /// Only the first m_stRoleList_arraylen entries are encoded. The array may be longer, but
        /// each of those leading entries must be non-null for Node.Encode to be called on it.
        /// </summary>
        public SimpleRoleBase[] m_stRoleList;
        /// <summary>
        /// Count 0 and a null array by default. Encoding with count 0 writes only the count and
        /// never touches the array.
        /// </summary>
        public CMD_ROLELISTUPDATESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort(m_stRoleList_arraylen);
            // The loop bound is the count field, not the array Length. A count larger than the
            // array makes the indexing throw IndexOutOfRangeException partway through encoding.
            for (int i = 0; i < m_stRoleList_arraylen; i++)
            {
                {
                    SimpleRoleBase Node = m_stRoleList[i];
                    // Each role encodes itself directly into the shared byte array at the pack
                    // cursor. The outer packer copies nothing for it.
                    int pointindex = PackBuffer.GetCurrentPosition();
                    // buffersize has not been overwritten yet, so it is still the caller's size,
                    // and offset is the room left after the cursor. For example, 1024 with the
                    // cursor at 20 gives 1004. Moving the GetSize assignment above this loop would
                    // change that.
                    int offset = buffersize - pointindex;
                    Node.Encode(ref buffer, ref offset, pointindex);
                    // Whatever the role leaves in offset is passed to SetPointOffset, which is how
                    // the outer cursor learns how far the role wrote. The next role and the final
                    // GetSize depend on it.
                    PackBuffer.SetPointOffset(offset);
                }
            }
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_stRoleList_arraylen = UnpackBuffer.UnPackShort();
            // A negative count throws OverflowException here. A zero count yields an empty array,
            // and the loop is skipped.
            m_stRoleList = new SimpleRoleBase[m_stRoleList_arraylen];
            for (int i = 0; i < m_stRoleList_arraylen; i++)
            {
                {
                    int pointindex = UnpackBuffer.GetCurrentPosition();
                    SimpleRoleBase Node = new SimpleRoleBase();
                    // The role decodes from the current cursor up to the same tailIndex. Its
                    // return value is treated as the number of bytes it consumed, and it moves the
                    // outer cursor before the next role is read.
                    int offset = Node.Decode(ref buffer, pointindex, tailIndex);
                    UnpackBuffer.SetPointOffset(offset);
                    m_stRoleList[i] = Node;
                }
            }
            // Size now covers the count and every nested role, because each SetPointOffset
            // advanced the unpack cursor.
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//roleupateProtocol 
namespace CProto
{
    ///roleupateProtocol
    public class CMD_ROLEUPATESC : ProtocolHead
    {
        /// <summary>
        /// There is no count: one role forms the whole body, so this must be set before Encode
        /// calls into it.
        /// </summary>
        public SimpleRoleBase m_stRole;
        /// <summary>
        /// m_stRole starts as null. Decode allocates its own instance, but Encode uses the one
        /// assigned here.
        /// </summary>
        public CMD_ROLEUPATESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            {
                // The same in-place nesting as in the role list, done once. The role writes at the
                // cursor, with the caller's buffersize minus the cursor as its room.
                int pointindex = PackBuffer.GetCurrentPosition();
                int offset = buffersize - pointindex;
                m_stRole.Encode(ref buffer, ref offset, pointindex);
                // The size the role reports moves the pack cursor, so GetSize on the next line
                // includes the role's bytes.
                PackBuffer.SetPointOffset(offset);
            }
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // A new role object is created on every Decode, so a previous m_stRole instance is
            // replaced rather than refilled.
            m_stRole = new SimpleRoleBase();
            {
                int pointindex = UnpackBuffer.GetCurrentPosition();
                // The nested Decode's return value is taken as the byte count that advances the
                // outer unpack cursor.
                int offset = m_stRole.Decode(ref buffer, pointindex, tailIndex);
                UnpackBuffer.SetPointOffset(offset);
            }
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_info_updateProtocol 
namespace CProto
{
    ///role_info_updateProtocol
    public class CMD_ROLEINFO_UPDATECS : ProtocolHead
    {
        ///获取角色信息
        public Int16 m_dwRoleID_arraylen;
        /// <summary>
        /// IDs sent as a count followed by 32-bit values.
        /// </summary>
        public uint[] m_dwRoleID;
        ///缓存的数据版本
        public Int16 m_dwVersion_arraylen;
        /// <summary>
        /// This array has its own count. Nothing in Encode ties it to m_dwRoleID_arraylen, so the
        /// two arrays go out with whatever lengths their counts give.
        /// </summary>
        public uint[] m_dwVersion;
        /// <summary>
        /// Both counts default to 0, which sends two empty lists and needs neither array to be set.
        /// </summary>
        public CMD_ROLEINFO_UPDATECS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort(m_dwRoleID_arraylen);
            for (int i = 0; i < m_dwRoleID_arraylen; i++)
            {
                // The unchecked uint-to-Int32 cast keeps the bits, so 3000000000 is packed as
                // -1294967296. The uint cast in Decode restores 3000000000.
                PackBuffer.PackInt((Int32)m_dwRoleID[i]);
            }
            // The second count comes only after every ID. Decode can find it only after reading
            // all IDs, so the order of the two blocks is part of the format.
            PackBuffer.PackShort(m_dwVersion_arraylen);
            for (int i = 0; i < m_dwVersion_arraylen; i++)
            {
                PackBuffer.PackInt((Int32)m_dwVersion[i]);
            }
            // Body size covers both counts and both lists of 32-bit values.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleID_arraylen = UnpackBuffer.UnPackShort();
            // Allocated from the count just read. A negative count throws OverflowException before
            // any ID is read.
            m_dwRoleID = new   uint[m_dwRoleID_arraylen];
            for (int i = 0; i < m_dwRoleID_arraylen; i++)
            {
                m_dwRoleID[i] = (uint)UnpackBuffer.UnPackInt();
            }
            // Read only after the whole ID block, which matches the order Encode used.
            m_dwVersion_arraylen = UnpackBuffer.UnPackShort();
            m_dwVersion = new   uint[m_dwVersion_arraylen];
            for (int i = 0; i < m_dwVersion_arraylen; i++)
            {
                m_dwVersion[i] = (uint)UnpackBuffer.UnPackInt();
            }
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_info_updateProtocol 
namespace CProto
{
    ///role_info_updateProtocol
    public class CMD_ROLEINFO_UPDATESC : ProtocolHead
    {
        ///角色详细信息
        public Int16 m_stData_arraylen;
        /// <summary>
        /// Only the first m_stData_arraylen entries are encoded, and those must be non-null.
        /// </summary>
        public RoleBase[] m_stData;
        /// <summary>
        /// Count 0 and a null array by default. Count 0 encodes just the 16-bit count.
        /// </summary>
        public CMD_ROLEINFO_UPDATESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackShort(m_stData_arraylen);
            // As with the role list, the count field bounds the loop. A count larger than the
            // array throws IndexOutOfRangeException during encoding.
            for (int i = 0; i < m_stData_arraylen; i++)
            {
                {
                    RoleBase Node = m_stData[i];
                    int pointindex = PackBuffer.GetCurrentPosition();
                    // Room left after the cursor, using the caller's buffersize, which is not
                    // overwritten until after the loop.
                    int offset = buffersize - pointindex;
                    Node.Encode(ref buffer, ref offset, pointindex);
                    // Moves the outer cursor by the size each RoleBase reports, so consecutive
                    // entries are written back to back.
                    PackBuffer.SetPointOffset(offset);
                }
            }
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_stData_arraylen = UnpackBuffer.UnPackShort();
            // A negative count throws OverflowException, and zero gives an empty array.
            m_stData = new RoleBase[m_stData_arraylen];
            for (int i = 0; i < m_stData_arraylen; i++)
            {
                {
                    int pointindex = UnpackBuffer.GetCurrentPosition();
                    RoleBase Node = new RoleBase();
                    // Each RoleBase reads from the live cursor up to tailIndex, and its return
                    // value advances the outer cursor.
                    int offset = Node.Decode(ref buffer, pointindex, tailIndex);
                    UnpackBuffer.SetPointOffset(offset);
                    m_stData[i] = Node;
                }
            }
            // Covers the count and all decoded entries. Len again adds the 7 head bytes.
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//attr_changeProtocol 
namespace CProto
{
    ///attr_changeProtocol
    public class CMD_ATT_CHANGESC : ProtocolHead
    {
        ///设置属性
        public uint  m_dwObjectID; //对象的ID 从1000开始算起 
        public byte  m_byObjectType; //对象的类型 从1开始 1.角色 2.伙伴 3.怪物 4.物品 5.技能...依次类推 
        /// <summary>
        /// Count of PROPERTY entries. It is packed after the object ID and type, so those two fixed
        /// fields always come first in the body.
        /// </summary>
        public Int16 m_stAttr_arraylen;
        ///结构体数组
        public PROPERTY[] m_stAttr;
        /// <summary>
        /// All fields default to zero or null. With the count left at 0, Encode sends the ID, the
        /// type and an empty list.
        /// </summary>
        public CMD_ATT_CHANGESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwObjectID);
            // A single byte, so type values above 255 cannot be represented.
            PackBuffer.PackByte(m_byObjectType);
            // Count packed just before the entries. Decode relies on it to know how many PROPERTY
            // entries follow.
            PackBuffer.PackShort(m_stAttr_arraylen);
            for (int i = 0; i < m_stAttr_arraylen; i++)
            {
                {
                    PROPERTY Node = m_stAttr[i];
                    int pointindex = PackBuffer.GetCurrentPosition();
                    // Room after the cursor, taken from the caller's buffersize, which is still
                    // untouched in this loop.
                    int offset = buffersize - pointindex;
                    Node.Encode(ref buffer, ref offset, pointindex);
                    // The reported size of each PROPERTY moves the cursor before the next entry is
                    // encoded.
                    PackBuffer.SetPointOffset(offset);
                }
            }
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Decode reads in the order Encode wrote: the 32-bit ID, the type byte, the 16-bit
            // count and then each PROPERTY.
            m_dwObjectID = (uint)UnpackBuffer.UnPackInt();
            m_byObjectType = UnpackBuffer.UnPackByte();
            m_stAttr_arraylen = UnpackBuffer.UnPackShort();
            // A negative count throws OverflowException here, before any entry is read.
            m_stAttr = new PROPERTY[m_stAttr_arraylen];
            for (int i = 0; i < m_stAttr_arraylen; i++)
            {
                {
                    int pointindex = UnpackBuffer.GetCurrentPosition();
                    PROPERTY Node = new PROPERTY();
                    // Each entry decodes in place, and its return value advances the outer cursor.
                    int offset = Node.Decode(ref buffer, pointindex, tailIndex);
                    UnpackBuffer.SetPointOffset(offset);
                    m_stAttr[i] = Node;
                }
            }
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_practice_refreshProtocol 
namespace CProto
{
    ///role_practice_refreshProtocol
    public class CMD_ROLE_PRACTICE_REFRESHCS : ProtocolHead
    {
        ///培养玩家属性
        public uint  m_dwObjectID; //玩家ID 
        /// <summary>
        /// Sent as a single byte. Encode does not check it against the two listed modes.
        /// </summary>
        public byte  m_bOpMode; //操作方式 0(单次)1(百次) 

        /// <summary>
        /// Defaults to ID 0 and mode 0 until the fields are set.
        /// </summary>
        public CMD_ROLE_PRACTICE_REFRESHCS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwObjectID);
            // Body order is the 32-bit ID, then the mode byte. Decode must read them in that
            // order.
            PackBuffer.PackByte(m_bOpMode);
            // Body size is the packed ID plus one mode byte.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwObjectID = (uint)UnpackBuffer.UnPackInt();
            // Read after the ID, matching the order Encode packed them.
            m_bOpMode = UnpackBuffer.UnPackByte();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_practice_refreshProtocol 
namespace CProto
{
    ///role_practice_refreshProtocol
    public class CMD_ROLE_PRACTICE_REFRESHSC : ProtocolHead
    {
        //培养属性结果
        public byte  m_bResult; //返回结果 0(失败)1(成功) 
        /// <summary>
        /// The three increments are unsigned but packed through Int32. Values above 2147483647
        /// travel as negatives and come back intact through the uint cast.
        /// </summary>
        public uint  m_dwStrength_AddV; //力量增量 
        public uint  m_dwIntelligence_AddV; //智力增量 
        public uint  m_dwSkill_AddV; //技巧增量 

        /// <summary>
        /// Every field defaults to 0, which also matches the listed failure value of the result
        /// byte.
        /// </summary>
        public CMD_ROLE_PRACTICE_REFRESHSC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackByte(m_bResult);
            // The result byte goes first, followed by three 32-bit values in strength,
            // intelligence and skill order.
            PackBuffer.PackInt((Int32)m_dwStrength_AddV);
            PackBuffer.PackInt((Int32)m_dwIntelligence_AddV);
            PackBuffer.PackInt((Int32)m_dwSkill_AddV);

            // Body size is one result byte plus three 32-bit values.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Decode reads in the same order: the result byte, then strength, intelligence and
            // skill.
            m_bResult = UnpackBuffer.UnPackByte();
            m_dwStrength_AddV = (uint)UnpackBuffer.UnPackInt();
            m_dwIntelligence_AddV = (uint)UnpackBuffer.UnPackInt();
            m_dwSkill_AddV = (uint)UnpackBuffer.UnPackInt();

            // Size covers the byte and the three values. The head is added to Len as usual.
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_practice_chooseProtocol 
namespace CProto
{
    ///role_practice_chooseProtocol
    public class CMD_ROLE_PRACTICE_CHOOSECS : ProtocolHead
    {
        ///使用培养后的属性
        public uint  m_dwObjectID; //玩家ID 
        /// <summary>
        /// Sent as one byte. Any value set here is packed as is.
        /// </summary>
        public byte  m_bUse; //是否使用 0(不使用)1(使用) 

        /// <summary>
        /// Both fields start at 0 until set.
        /// </summary>
        public CMD_ROLE_PRACTICE_CHOOSECS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwObjectID);
            // The 32-bit ID comes before the choice byte, and Decode reads them in that order.
            PackBuffer.PackByte(m_bUse);
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The ID is restored from the signed read by the uint cast, then the choice byte
            // follows.
            m_dwObjectID = (uint)UnpackBuffer.UnPackInt();
            m_bUse = UnpackBuffer.UnPackByte();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//role_practice_chooseProtocol 
namespace CProto
{
    ///role_practice_chooseProtocol
    public class CMD_ROLE_PRACTICE_CHOOSESC : ProtocolHead
    {
        //使用培养属性结果
        public uint  m_bResult; //返回结果 0(失败)1(成功) 

        /// <summary>
        /// m_bResult here is a uint and defaults to 0.
        /// </summary>
        public CMD_ROLE_PRACTICE_CHOOSESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_bResult);
            // This result is packed through PackInt as a 32-bit value, unlike the byte result in
            // CMD_ROLE_PRACTICE_REFRESHSC. Both sides must use this wider width, or the head and
            // body sizes will not line up.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Read as a 32-bit value to match the PackInt in Encode.
            m_bResult = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_loginProtocol 
namespace CProto
{
    ///chat_loginProtocol
    public class CMD_CHAT_LOGINCS : ProtocolHead
    {
        ///登录聊天服务
        public uint  m_dwRoleID; //玩家ID 

        /// <summary>
        /// The body is one 32-bit role ID, which defaults to 0.
        /// </summary>
        public CMD_CHAT_LOGINCS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwRoleID);
            // Body size is a single packed Int32.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The uint cast restores IDs that were packed above 2147483647 as negatives.
            m_dwRoleID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_loginProtocol 
namespace CProto
{
    ///chat_loginProtocol
    public class CMD_CHAT_LOGINSC : ProtocolHead
    {
        //响应登录聊天服务结果
        public uint  m_dwRoleID; //玩家ID 

        /// <summary>
        /// Same body layout as CMD_CHAT_LOGINCS: one 32-bit role ID.
        /// </summary>
        public CMD_CHAT_LOGINSC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwRoleID);
            // Body size is a single packed Int32, the same as the matching request.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Reads the ID back through the signed-to-unsigned cast.
            m_dwRoleID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_channel_registerProtocol 
namespace CProto
{
    ///chat_channel_registerProtocol
    public class CMD_CHAT_CHANNEL_REGISTERCS : ProtocolHead
    {
        ///注册频道
        public uint  m_dwChannelType; //频道类型 
        /// <summary>
        /// Both fields go out as 32-bit values, type before ID.
        /// </summary>
        public uint  m_dwChannelID; //频道ID 

        /// <summary>
        /// Type and ID default to 0.
        /// </summary>
        public CMD_CHAT_CHANNEL_REGISTERCS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwChannelType);
            // The ID follows the type, and Decode reads them in this order.
            PackBuffer.PackInt((Int32)m_dwChannelID);
            // Body size is two packed Int32 values.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Type is read before ID, matching Encode.
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_channel_registerProtocol 
namespace CProto
{
    ///chat_channel_registerProtocol
    public class CMD_CHAT_CHANNEL_REGISTERSC : ProtocolHead
    {
        //响应注册频道结果
        public uint  m_dwChannelType; //频道类型 
        /// <summary>
        /// Same two-field layout as the registration request.
        /// </summary>
        public uint  m_dwChannelID; //频道ID 

        /// <summary>
        /// Type and ID default to 0.
        /// </summary>
        public CMD_CHAT_CHANNEL_REGISTERSC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwChannelType);
            // The ID follows the type.
            PackBuffer.PackInt((Int32)m_dwChannelID);
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Type is read first, then ID, with each cast back to uint.
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_channel_unregisterProtocol 
namespace CProto
{
    ///chat_channel_unregisterProtocol
    public class CMD_CHAT_CHANNEL_UNREGISTERCS : ProtocolHead
    {
        ///取消注册频道
        public uint  m_dwChannelType; //频道类型 
        /// <summary>
        /// Same two-field layout as the registration messages, type before ID.
        /// </summary>
        public uint  m_dwChannelID; //频道ID 

        /// <summary>
        /// Type and ID default to 0.
        /// </summary>
        public CMD_CHAT_CHANNEL_UNREGISTERCS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwChannelType);
            // The ID follows the type.
            PackBuffer.PackInt((Int32)m_dwChannelID);
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Type is read first, then ID.
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_channel_unregisterProtocol 
namespace CProto
{
    ///chat_channel_unregisterProtocol
    public class CMD_CHAT_CHANNEL_UNREGISTERSC : ProtocolHead
    {
        //响应取消注册频道结果
        public uint  m_dwChannelType; //频道类型 
        /// <summary>
        /// Same type-then-ID layout as the other channel messages.
        /// </summary>
        public uint  m_dwChannelID; //频道ID 

        /// <summary>
        /// Type and ID default to 0.
        /// </summary>
        public CMD_CHAT_CHANNEL_UNREGISTERSC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwChannelType);
            // The ID follows the type.
            PackBuffer.PackInt((Int32)m_dwChannelID);
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Both values are read back through the uint cast, type first.
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_messageProtocol 
namespace CProto
{
    ///chat_messageProtocol
    public class CMD_CHAT_MESSAGECS : ProtocolHead
    {
        ///发送消息
        public uint  m_dwMessageType; //消息类型 
        public uint  m_dwChannelType; //频道类型 
        public uint  m_dwChannelID; //频道ID 
        /// <summary>
        /// Signed, so it is packed without a cast, and negative values go out as is.
        /// </summary>
        public Int32 m_dwVIP; //拥有者的VIP等级 
        /// <summary>
        /// Signed and packed without a cast, like m_dwVIP.
        /// </summary>
        public Int32 m_dwGM; //拥有者的GM等级 
        /// <summary>
        /// Byte count of m_szName. It must equal that array's length, because Decode reads exactly
        /// this many bytes.
        /// </summary>
        public Int16 m_szName_arraylen;
        public byte[] m_szName;
        /// <summary>
        /// Byte count of m_szMessage, under the same rule as the name count.
        /// </summary>
        public Int16 m_szMessage_arraylen;
        public byte[] m_szMessage;
        /// <summary>
        /// Counts start at 0 and both arrays at null. Set the arrays before Encode, which passes
        /// them by ref to PackByteArray.
        /// </summary>
        public CMD_CHAT_MESSAGECS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwMessageType);
            PackBuffer.PackInt((Int32)m_dwChannelType);
            PackBuffer.PackInt((Int32)m_dwChannelID);
            // Five 32-bit values come first, in the order message type, channel type, channel ID,
            // VIP and GM.
            PackBuffer.PackInt(m_dwVIP);
            PackBuffer.PackInt(m_dwGM);
            // The name's count and bytes are packed together, before the message's count and
            // bytes.
            PackBuffer.PackShort(m_szName_arraylen);
            // PackByteArray takes no count, so the bytes written depend on the array alone. A
            // count that differs from the array length would make Decode read the message count
            // from inside the name bytes.
            PackBuffer.PackByteArray(ref m_szName);
            PackBuffer.PackShort(m_szMessage_arraylen);
            // The message bytes come last. Decode can only find them after reading the name block
            // completely.
            PackBuffer.PackByteArray(ref m_szMessage);

            // Body size is five Int32 values, two 16-bit counts and both byte arrays. A body over
            // 65528 bytes would wrap the 16-bit Len.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwMessageType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            m_dwVIP = UnpackBuffer.UnPackInt();
            m_dwGM = UnpackBuffer.UnPackInt();
            // A negative count throws OverflowException in the allocation that follows.
            m_szName_arraylen = UnpackBuffer.UnPackShort();
            m_szName = new byte[m_szName_arraylen];
            // The name count decides how many bytes are consumed before the message count is read.
            m_szName = UnpackBuffer.UnPackByteArray(m_szName_arraylen);
            // This count is read only after all name bytes, so the name block must be fully
            // consumed first.
            m_szMessage_arraylen = UnpackBuffer.UnPackShort();
            m_szMessage = new byte[m_szMessage_arraylen];
            m_szMessage = UnpackBuffer.UnPackByteArray(m_szMessage_arraylen);
            // Size covers every field up to the end of the message bytes.
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//chat_messageProtocol 
namespace CProto
{
    ///chat_messageProtocol
    public class CMD_CHAT_MESSAGESC : ProtocolHead
    {
        ///发送消息
        public uint  m_dwMessageType; //消息类型 
        public uint  m_dwChannelType; //频道类型 
        public uint  m_dwChannelID; //频道ID 
        /// <summary>
        /// Signed, packed without a cast. This class has the same body layout as
        /// CMD_CHAT_MESSAGECS.
        /// </summary>
        public Int32 m_dwVIP; //拥有者的VIP等级 
        public Int32 m_dwGM; //拥有者的GM等级 
        public Int16 m_szName_arraylen;
        public byte[] m_szName;
        public Int16 m_szMessage_arraylen;
        public byte[] m_szMessage;
        /// <summary>
        /// Counts start at 0 and both arrays at null. Each count must equal its array's length
        /// before Encode.
        /// </summary>
        public CMD_CHAT_MESSAGESC()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwMessageType);
            PackBuffer.PackInt((Int32)m_dwChannelType);
            PackBuffer.PackInt((Int32)m_dwChannelID);
            // VIP and GM are packed after the three unsigned fields, in the same order as the
            // request.
            PackBuffer.PackInt(m_dwVIP);
            PackBuffer.PackInt(m_dwGM);
            // Name count and bytes come before the message count and bytes. Any mismatch between a
            // count and its array shifts everything after it.
            PackBuffer.PackShort(m_szName_arraylen);
            PackBuffer.PackByteArray(ref m_szName);
            PackBuffer.PackShort(m_szMessage_arraylen);
            PackBuffer.PackByteArray(ref m_szMessage);

            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwMessageType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelType = (uint)UnpackBuffer.UnPackInt();
            m_dwChannelID = (uint)UnpackBuffer.UnPackInt();
            m_dwVIP = UnpackBuffer.UnPackInt();
            m_dwGM = UnpackBuffer.UnPackInt();
            // A negative name count throws OverflowException when the array is allocated.
            m_szName_arraylen = UnpackBuffer.UnPackShort();
            m_szName = new byte[m_szName_arraylen];
            m_szName = UnpackBuffer.UnPackByteArray(m_szName_arraylen);
            // Read only after all name bytes have been consumed.
            m_szMessage_arraylen = UnpackBuffer.UnPackShort();
            m_szMessage = new byte[m_szMessage_arraylen];
            m_szMessage = UnpackBuffer.UnPackByteArray(m_szMessage_arraylen);
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            return Size;
        }
    }
}



//benefit_infoProtocol 
namespace CProto
{
    ///benefit_infoProtocol
    public class CMD_BENEFIT_INFOCS : ProtocolHead
    {
        /// <summary>
        /// Sole body field, packed as a 32-bit value, and 0 until set.
        /// </summary>
        public uint  m_dwRoleID;
        /// <summary>
        /// The body holds only the role ID.
        /// </summary>
        public CMD_BENEFIT_INFOCS()
        {

        }

        ///编码
        /// <param name="buffer">消息包</param>
        /// <param name="buffersize">要编码大小</param>
        /// <param name="startIndex">编码起始点</param>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            //先打用户包body, startIndex为body起始位置,解决了打包时包头长度未确定的问题
            TPackBuffer PackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);//复制buffer数组到PackBuffer.pBuffer
            //开始打包
            PackBuffer.PackInt((Int32)m_dwRoleID);
            // Body size is a single packed Int32.
            buffersize = PackBuffer.GetSize();

            //打完用户包body后，打包协议包head
            Len = (UInt16)(buffersize + 7);
            int nStartIndex = 7;
            buffersize += 7;
            base.Encode(ref buffer, ref nStartIndex, 0);
        }

        ///解码
        /// <param name="buffer">消息包</param>
        /// <param name="startIndex">解码起始点</param>
        /// <param name="tailIndex">消息包结尾</param>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            //先把包解压到协议包头,body部分去掉包头7个字节
            TUnpackBuffer UnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Restores the unsigned ID from the signed read.
            m_dwRoleID = (uint)UnpackBuffer.UnPackInt();
            int Size = UnpackBuffer.GetSize();
            Len = (UInt16)(Size + 7);
            int nStartIndex = 7;
            base.Decode(ref buffer, 0, nStartIndex);
            // Returns only the body size. Len, not this value, includes the 7 head bytes.
            return Size;
        }
    }
}
