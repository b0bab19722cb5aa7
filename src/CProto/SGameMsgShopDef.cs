/*
 * Wire records for shop listings and buy-back entries. Each record writes its ids as shorts and
 * its count as an int, reads them back in the same order, and returns the bytes consumed.
 */
using Protocol;

namespace CProto
{
    /// <summary>
    /// Listing entry: template id, then item id, then count.
    /// </summary>
    public class SaleItem
    {
        public ushort m_wBaseID; //模板ID           
        public ushort m_wItemID; //物品ID
        public uint m_dwCount;		//数量
        public SaleItem()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer _TmpPackBuf = new TPackBuffer(ref buffer, buffersize, startIndex);

            // The ushort ids are sent as shorts; an id of 40000 goes out as -25536 and returns as
            // 40000 through the ushort cast in Decode.
            _TmpPackBuf.PackShort((short)(m_wBaseID));
            _TmpPackBuf.PackShort((short)(m_wItemID));
            _TmpPackBuf.PackInt((int)(m_dwCount));

            buffersize = _TmpPackBuf.GetSize();
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer _TmpUnpackBuf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

            m_wBaseID = (ushort)_TmpUnpackBuf.UnPackShort();
            m_wItemID = (ushort)_TmpUnpackBuf.UnPackShort();
            m_dwCount = (uint)_TmpUnpackBuf.UnPackInt();
            int iSize = _TmpUnpackBuf.GetSize();
            return iSize;
        }
    }
}

namespace CProto
{
    /// <summary>
    /// Buy-back entry: the same as SaleItem without the template id, so the item id is the first
    /// field on the wire.
    /// </summary>
    public class RepurchaseItem
    {
        public ushort m_wItemID; //物品ID
        public uint m_dwCount;   //数量
        public RepurchaseItem()
        {
        }
        public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer _TmpPackBuf = new TPackBuffer(ref buffer, buffersize, startIndex);

            _TmpPackBuf.PackShort((short)(m_wItemID));
            _TmpPackBuf.PackInt((int)(m_dwCount));

            buffersize = _TmpPackBuf.GetSize();
        }
        public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer _TmpUnpackBuf = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

            m_wItemID = (ushort)_TmpUnpackBuf.UnPackShort();
            m_dwCount = (uint)_TmpUnpackBuf.UnPackInt();
            int iSize = _TmpUnpackBuf.GetSize();
            return iSize;
        }
    }
}
