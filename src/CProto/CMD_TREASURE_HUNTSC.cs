/*
 * Carries the treasure hunt result: two ints and a short count, then that many item ints, written
 * directly by the packer rather than through nested records. Decode allocates the item array from
 * the count it reads and fills it in order.
 */
using Protocol;

namespace CProto
{
  public class CMD_TREASURE_HUNTSC:ProtocolHead
  {
    public int m_dwResult;  //抽取结果
    public int m_dwPresent;  //赠送百战币
    public short m_arrItemList_arraylen;  // arrItemList变长数组长度
    public int[] m_arrItemList;  //本次抽取获取的物品数组，其中元素小于200说明是金币，大于等于200是天命ID，包括百战币。

    public CMD_TREASURE_HUNTSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackInt(m_dwResult);
      packBuffer.PackInt(m_dwPresent);
      // The loop follows this count, so it must be no larger than m_arrItemList's length or
      // encoding throws.
      packBuffer.PackShort(m_arrItemList_arraylen);
      for (int i = 0; i < m_arrItemList_arraylen; ++i)
      {
        packBuffer.PackInt(m_arrItemList[i]);
      }

      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_dwResult = unpackBuffer.UnPackInt();
      m_dwPresent = unpackBuffer.UnPackInt();
      m_arrItemList_arraylen = unpackBuffer.UnPackShort();
      // A negative count read here makes the allocation throw an OverflowException.
      m_arrItemList = new int[m_arrItemList_arraylen];
      for (int i = 0; i < m_arrItemList_arraylen; ++i)
      {
        m_arrItemList[i] = unpackBuffer.UnPackInt();
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;

    }

  }
}
