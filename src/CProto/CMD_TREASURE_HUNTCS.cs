/*
 * Packs the treasure hunt request as two ints, hunt type then the ten-draw count, after the 7-byte
 * head slot; Decode reads them back in the same order.
 */
using Protocol;

namespace CProto
{
  public class CMD_TREASURE_HUNTCS: ProtocolHead 
  {
    public int m_dwHuntType;  // 抽取天命类型，金币抽1次dwHuntType = 1；金币抽十次 dwHuntType = 2
    public int m_dwTenCnt;  // 0代表在此之前用金币，1代表此次使用钥匙，例如：一次抽取十次，十次中有九次消耗金币，一次消耗钥匙：则dwTenCnt = 9
    public CMD_TREASURE_HUNTCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackInt(m_dwHuntType);
      // Field order here must match the reads in Decode, because nothing on the wire labels the
      // values.
      packBuffer.PackInt(m_dwTenCnt);

      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_dwHuntType = unpackBuffer.UnPackInt();
      // Both ints are read before the head, which is then read from index 0.
      m_dwTenCnt = unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
