/*
 * Serializes the seven-day gift info message: two status bytes, then two count-prefixed arrays of
 * nested records, buddies before items. Each array is written as a short count followed by its
 * elements. Each element's own Encode or Decode works in the shared buffer at the packer's current
 * position and reports how far the packer must move. Encode and Decode must keep the same field
 * order, and both handle the head last.
 */
using Protocol;

namespace CProto
{
  public class CMD_BENEFIT_SEVENDAYS_GIFT_ITEMINFOSC:ProtocolHead
  {
    public byte m_bStatus;  // 活动状态
    public byte m_bDay;  // 当前产品时间，隔0点刷0点更新
    /// <summary>
    /// When encoding, this must not exceed m_astBuddy's length, because the loop trusts this count
    /// and not the array's Length.
    /// </summary>
    public short m_astBuddy_arraylen;  // astBuddy变长数组长度
    public SevenDaysBuddy[] m_astBuddy;  // 助力伙伴2个
    public short m_astItem_arraylen;  // astItem变长数组长度
    public SevenDaysGift[] m_astItem;  // 产品列表6个

    public CMD_BENEFIT_SEVENDAYS_GIFT_ITEMINFOSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackByte(m_bStatus);
      packBuffer.PackByte(m_bDay);
      packBuffer.PackShort(m_astBuddy_arraylen);
      for (int i = 0; i < m_astBuddy_arraylen; ++i)
      {
        SevenDaysBuddy sevendaysbuddyItem = m_astBuddy[i];

        int posInBuffer = packBuffer.GetCurrentPosition();
        // The room handed to the element is buffersize minus its start position; whatever the
        // element writes back into left is what moves the packer forward.
        int left = buffersize - posInBuffer;
        sevendaysbuddyItem.Encode(ref buffer, ref left, posInBuffer);
        packBuffer.SetPointOffset(left);
      }
      packBuffer.PackShort(m_astItem_arraylen);
      for (int i = 0; i < m_astItem_arraylen; ++i)
      {
        SevenDaysGift sevendaysgiftItem = m_astItem[i];

        int posInBuffer = packBuffer.GetCurrentPosition();
        int left = buffersize - posInBuffer;
        sevendaysgiftItem.Encode(ref buffer, ref left, posInBuffer);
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

      m_bStatus = unpackBuffer.UnPackByte();
      m_bDay = unpackBuffer.UnPackByte();
      m_astBuddy_arraylen = unpackBuffer.UnPackShort();
      // A negative count read from the buffer makes this allocation throw; a zero count gives an
      // empty array.
      m_astBuddy = new SevenDaysBuddy[m_astBuddy_arraylen];
      for (int i = 0; i < m_astBuddy_arraylen; ++i)
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        SevenDaysBuddy sevendaysbuddyItem = new SevenDaysBuddy();
        // The element decodes from the current position up to tailIndex and returns the amount the
        // outer unpacker then skips.
        int left = sevendaysbuddyItem.Decode(ref buffer, posInBuffer, tailIndex);
        unpackBuffer.SetPointOffset(left);

        m_astBuddy[i] = sevendaysbuddyItem;
      }
      m_astItem_arraylen = unpackBuffer.UnPackShort();
      m_astItem = new SevenDaysGift[m_astItem_arraylen];
      for (int i = 0; i < m_astItem_arraylen; ++i)
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        SevenDaysGift sevendaysgiftItem = new SevenDaysGift();
        int left = sevendaysgiftItem.Decode(ref buffer, posInBuffer, tailIndex);
        unpackBuffer.SetPointOffset(left);

        m_astItem[i] = sevendaysgiftItem;
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;

    }

  }
}
