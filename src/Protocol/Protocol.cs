/*
 * Cursor-based writer and reader over a caller-owned byte array, used by the protocol message
 * classes. TPackBuffer writes bytes, 16- and 32-bit integers in network byte order,
 * length-prefixed strings and raw byte arrays, from a start index up to start plus capacity.
 * TUnpackBuffer reads the same types back between a start and a tail index. Both keep a position
 * that each call advances, so fields must be read in the order they were written. GetSize reports
 * how far the cursor has moved from the start.
 */
using System;
using System.Text;
using System.Net;

namespace Protocol
{
    /// <summary>
    /// 封包缓冲区
    /// 用来把基本数据类型封装到一个缓冲区里
    /// </summary>
    public class TPackBuffer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TPackBuffer()
        {
            // Without set, tail and position are both 0, so any write that checks space throws.
            m_Buffer = null;
            position = 0;
            bufferSize = 0;
            tailPostion = 0;
            startPosition = 0;
        }

        /// <summary>
        /// 构造函数
        /// 用缓冲区buffer和大小bufSize来初始化
        /// </summary>
        public TPackBuffer( ref byte[] buffer, int bufSize, int startIndex)
        {
            this.set( ref buffer, bufSize,startIndex);
        }

        /// <summary>
        /// 设置缓冲区
        /// 用缓冲区buffer和大小bufSize来设置
        /// </summary>
        public void set( ref byte[] buffer, int bufSize,int startIndex)
        {
            // Keeps a reference to the caller's array, so packed bytes land directly in it.
            m_Buffer = buffer;
            bufferSize = bufSize;
            startPosition = startIndex;
            position = startIndex;
            // tailPostion is one past the last writable index, and bufSize counts from startIndex,
            // not from the array start.
            tailPostion = position + bufferSize;
        }
        /// <summary>
        /// 封装byte类型
        /// </summary>
        public void PackByte( byte val )
        {
            int RemainSize = tailPostion - position;
            //底层缓冲区的剩余空间不足 抛出异常
            if( RemainSize <= 0 )
            {
                throw new Exception();
            }
            m_Buffer[position++] = val;
        }
        /// <summary>
        /// 封装short类型
        /// </summary>
        public void PackShort( Int16 val )
        {
            int RemainSize = tailPostion - position;
            //先将本地字节序转化为网络字节序
            Int16 localValue = IPAddress.HostToNetworkOrder( val );

            // BitConverter emits host order, so after the swap the bytes are big-endian on any
            // platform; for example, 0x0102 is written as 01 02.
            byte[] bytes = BitConverter.GetBytes( localValue );
            int iBytesLength = bytes.GetLength(0);
            //底层缓冲区的剩余空间不足 抛出异常
            if(  RemainSize < iBytesLength )
            {
                throw new Exception();
            }
            for( int i = 0; i < bytes.GetLength( 0 ); ++i )
            {
                m_Buffer[position++] = bytes[i];
            }
        }

        /// <summary>
        /// 封装int类型
        /// </summary>
        public void PackInt( int val )
        {
            int RemainSize = tailPostion - position;
            //先将本地字节序转化为网络字节序
            Int32 localValue = IPAddress.HostToNetworkOrder( val );
            // Same ordering as PackShort: 0x01020304 is written as 01 02 03 04.
            byte[] bytes = BitConverter.GetBytes( localValue );
            int iBytesLength = bytes.GetLength(0);
            //底层缓冲区的剩余空间不足 抛出异常
            if(  RemainSize < iBytesLength )
            {
                throw new Exception();
            }
            for( int i = 0; i < bytes.GetLength( 0 ); ++i )
            {
                m_Buffer[position++] = bytes[i];
            }
        }
        /// <summary>
        /// 封装string类型
        /// </summary>
        public void PackString( string str)
        {
            //先 长度 后数据
            byte[] bytes = Encoding.Default.GetBytes( str );
            // The prefix counts encoded bytes, not characters; for example, a 3-byte encoding is
            // written as 00 03 followed by the 3 bytes.
            Int16 length = (Int16)bytes.GetLength( 0 );
            //先封装长度
            PackShort( length );

            for( int i = 0; i < length; ++i )
            {
                m_Buffer[position++] = bytes[i];
            }        
        }
        /// <summary>
        /// 封装byte数组类型
        /// </summary>
        public void PackByteArray(ref byte[] byArray)
        {
            // No length prefix is written, so the reader must already know the count and pass it
            // to UnPackByteArray.
            Int16 length = (Int16)byArray.GetLength( 0 );
            for (int i = 0; i < length; i++)
            {
                m_Buffer[position++] = byArray[i];
            }
        }
        /// <summary>
        /// 获取缓冲区的指针坐标
        /// </summary>
        public int GetCurrentPosition()
        {
            return position;
        }
        /// <summary>
        /// 获取已经封装的数据量大小
        /// </summary>
        public int GetSize()
        {
            // Bytes written since set, for example 4 after a byte, a short and a byte.
            return (position - startPosition);
        }
        /// <summary>
        /// 根据偏移量重新设置指针位置 
        /// 正为向后移动，负为向前移动
        /// </summary>
        public void SetPointOffset( int offset )
        {
            // Moves the cursor without writing, so a negative offset lets the next pack call
            // overwrite earlier bytes.
            position += offset;
        }

        //成员变量
        byte[] m_Buffer;                //缓冲区

        //解包和封包复用的变量
        int position;                   //当前指针位置
        /// <summary>
        /// Only used to compute tailPostion in set.
        /// </summary>
        int bufferSize;                 //缓冲区长度
        int tailPostion;                //缓冲区尾指针
        int startPosition;              //缓冲区起始指针
    };
    /// <summary>
    /// 解包缓冲区类
    /// 可以从一个大的缓冲区buffer里面解包相应的数据类型
    /// </summary>
    public class TUnpackBuffer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TUnpackBuffer()
        {
            // Until set is called, position equals tail, so single-value reads throw.
            m_Buffer = null;
            position = 0;
            bufferSize = 0;
            tailPosition = 0;
            startPosition = 0;
        }

        /// <summary>
        /// 构造函数
        /// 用缓冲区buffer和起止位置来初始化
        /// </summary>
        public TUnpackBuffer(ref byte[] buffer,int startIndex,int tailIndex)
        {
            this.set(ref buffer,startIndex,tailIndex);
        }

        /// <summary>
        /// 设置缓冲区
        /// 用缓冲区buffer和起止位置来设置
        /// </summary>
        public void set( ref byte[] buffer,int startIndex,int tailIndex)
        {
            m_Buffer = buffer;
            // tailIndex is exclusive: the readable bytes run from startIndex to tailIndex minus
            // one.
            bufferSize = tailIndex - startIndex;
            startPosition = startIndex;
            position = startIndex;
            tailPosition = tailIndex;
        }

        /// <summary>
        /// 解包byte类型
        /// </summary>
        public byte UnPackByte()
        {
            if ( position >= tailPosition )
            {
                throw new Exception();
            }
            byte val = m_Buffer[position++];
            return val;
        }
        /// <summary>
        /// 解包short类型
        /// </summary>
        public Int16 UnPackShort()
        {
            if ( position >= tailPosition )
            {
                throw new Exception();
            }

            // The swap turns big-endian wire bytes back into the value, so bytes 00 0A yield 10.
            Int16 networkValue = BitConverter.ToInt16( m_Buffer, position );
            Int16 localValue = IPAddress.NetworkToHostOrder( networkValue );

            position += 2;

            return localValue;
        }

        /// <summary>
        /// 解包int类型
        /// </summary>
        public Int32 UnPackInt()
        {
            if ( position >= tailPosition )
            {
                throw new Exception();
            }

            // Bytes 00 00 01 00 yield 256.
            Int32 networkValue = BitConverter.ToInt32( m_Buffer, position );
            Int32 localValue = IPAddress.NetworkToHostOrder( networkValue );

            position += 4;

            return localValue;
        }
        /// <summary>
        /// 解包string类型
        /// </summary>
        public string UnPackString()
        {
            if ( position >= tailPosition )
            {
                throw new Exception();
            }
            //先解析长度
            Int16 length = UnPackShort();
            // The string bytes must fit between the cursor after the prefix and the tail;
            // otherwise it throws before copying.
            if ( position + length > tailPosition )
            {
                throw new Exception();
            }

            byte[] bytes = new byte[length];
            // The position is advanced past the string bytes, so a field read after it starts
            // after the string data.
            for ( int i = 0; i < length; ++i )
            {
                bytes[i] = m_Buffer[position + i];
            }

            position += length;
            string strRet = Encoding.Default.GetString( bytes );
            return strRet;
        }
        /// <summary>
        /// Forwards to the Int16 overload, so the count is limited to the Int16 range.
        /// </summary>
        public byte[] UnPackByteArray(int length) { return UnPackByteArray((Int16)length); }
        /// <summary>
        /// 解包byte数组
        /// </summary>
        public byte[] UnPackByteArray(Int16 length)
        {
            // Throws before copying when fewer than length bytes remain; a length of 0 returns an
            // empty array without moving.
            if ( position + length > tailPosition )
            {
                throw new Exception();
            }
            byte[] aByte = new byte[length];
            for ( int i = 0; i < length; ++i )
            {
                aByte[i] = m_Buffer[position + i];
            }

            position += length;

            return aByte;
        }
        /// <summary>
        /// 获取缓冲区的当前指针坐标
        /// </summary>
        public int GetCurrentPosition()
        {
            return position;
        }
        /// <summary>
        /// 获取已经解包的数据量大小
        /// </summary>
        public int GetSize()
        {
            // Bytes consumed since set, which the message Decode methods return as the body size.
            return (position - startPosition);
        }
        /// <summary>
        /// 根据偏移量重新设置指针位置 
        /// 正为向后移动，负为向前移动
        /// </summary>
        public void SetPointOffset( int offset )
        {
            // Lets a field be skipped or read again.
            position += offset;
        }

        byte[] m_Buffer;                            //缓冲区

        //解包和封包复用的变量
        int position;                               //当前指针位置
        int bufferSize;                             //缓冲区长度
        int tailPosition;                           //缓冲区尾指针
        int startPosition;                          //缓冲区起始指针
    }
}
