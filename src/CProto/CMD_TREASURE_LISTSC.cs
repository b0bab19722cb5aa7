/*
 * Serializes the treasure list reply. Eight ints come first in fixed order: three single-draw
 * prices, three ten-draw prices and two key ids. A count-prefixed list of TreasureItem records
 * follows, each encoded or decoded by its own method at the packer's current position, with the
 * outer packer moved on by what that call reports. The body starts at startIndex+7, and the head
 * is written or read at index 0 after the body.
 */
using Protocol;

namespace CProto
{
  public class CMD_TREASURE_LISTSC:ProtocolHead
  {
    public int m_dwGoldPerTime1;  // 下次抽取一次的金币
    public int m_dwGoldPerTime2;  // 再下次抽取一次的金币
    public int m_dwGoldPerTime3;  // 再下再下次抽取一次的金币
    public int m_dwGoldPerTenTime1;  // 下次抽取十次的金币
    public int m_dwGoldPerTenTime2;  // 再下次抽取十次的金币
    public int m_dwGoldPerTenTime3;  // 再下再下次抽取十次的金币
    public int m_dwKeyId;  // 钥匙Id
    public int m_dwHighKeyId;  // 高级钥匙ID
    /// <summary>
    /// Encoding trusts this count over m_dwList's Length; with a count of 0 the array is never
    /// touched and may be null.
    /// </summary>
    public short m_dwList_arraylen;  // dwList变长数组长度
    public TreasureItem[] m_dwList;  //【失效】 天命列表

    public CMD_TREASURE_LISTSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackInt(m_dwGoldPerTime1);
      packBuffer.PackInt(m_dwGoldPerTime2);
      packBuffer.PackInt(m_dwGoldPerTime3);
      packBuffer.PackInt(m_dwGoldPerTenTime1);
      packBuffer.PackInt(m_dwGoldPerTenTime2);
      packBuffer.PackInt(m_dwGoldPerTenTime3);
      packBuffer.PackInt(m_dwKeyId);
      packBuffer.PackInt(m_dwHighKeyId);
      packBuffer.PackShort(m_dwList_arraylen);
      for (int i = 0; i < m_dwList_arraylen; ++i)
      {
        TreasureItem dwListItem = m_dwList[i];

        int posInBuffer = packBuffer.GetCurrentPosition();
        // The nested record is told how much of buffersize is left past its start, and left comes
        // back as the advance for the packer.
        int left = buffersize - posInBuffer;
        dwListItem.Encode(ref buffer, ref left, posInBuffer);
        packBuffer.SetPointOffset(left);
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

      m_dwGoldPerTime1 = unpackBuffer.UnPackInt();
      m_dwGoldPerTime2 = unpackBuffer.UnPackInt();
      m_dwGoldPerTime3 = unpackBuffer.UnPackInt();
      m_dwGoldPerTenTime1 = unpackBuffer.UnPackInt();
      m_dwGoldPerTenTime2 = unpackBuffer.UnPackInt();
      m_dwGoldPerTenTime3 = unpackBuffer.UnPackInt();
      m_dwKeyId = unpackBuffer.UnPackInt();
      m_dwHighKeyId = unpackBuffer.UnPackInt();
      m_dwList_arraylen = unpackBuffer.UnPackShort();
      // Decode always replaces m_dwList with a new array sized by the count it just read.
      m_dwList = new TreasureItem[m_dwList_arraylen];
      for (int i = 0; i < m_dwList_arraylen; ++i)
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        TreasureItem dwListItem = new TreasureItem();
        int left = dwListItem.Decode(ref buffer, posInBuffer, tailIndex);
        unpackBuffer.SetPointOffset(left);

        m_dwList[i] = dwListItem;
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;

    }

  }
}
