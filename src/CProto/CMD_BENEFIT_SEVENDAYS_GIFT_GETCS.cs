/*
 * Serializes a request whose body is one byte, placed after a 7-byte head slot; Encode packs the
 * body first, then sets Len and writes the head at index 0, and Decode follows the same order.
 */
using Protocol;

namespace CProto
{
  public class CMD_BENEFIT_SEVENDAYS_GIFT_GETCS: ProtocolHead 
  {
    public byte m_bDummy;  // 无具体意义
    public CMD_BENEFIT_SEVENDAYS_GIFT_GETCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackByte(m_bDummy);

      // On return, buffersize is the body size plus the 7 head bytes.
      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_bDummy = unpackBuffer.UnPackByte();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
