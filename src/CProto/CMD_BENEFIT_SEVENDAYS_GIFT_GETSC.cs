/*
 * Carries the byte result of the seven-day gift claim with the body at startIndex+7. After
 * packing, Len and buffersize both become the body size plus 7, and only then is the base head
 * written at index 0.
 */
using Protocol;

namespace CProto
{
  public class CMD_BENEFIT_SEVENDAYS_GIFT_GETSC: ProtocolHead 
  {
    public byte m_bResult;  // 0信息，1领取成功
    public CMD_BENEFIT_SEVENDAYS_GIFT_GETSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackByte(m_bResult);

      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_bResult = unpackBuffer.UnPackByte();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      // Decode returns only the body size; the head is read from index 0 after the body.
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
