/*
 * Packs a single int level reward id as the body of a request, after a 7-byte head slot.
 * base.Encode fills that slot at index 0 once Len, the body size plus 7, is known.
 */
using Protocol;

namespace CProto
{
  public class CMD_NEW_REWARD_GETCS: ProtocolHead 
  {
    public int m_dwLevel;  // 等级奖励id
    public CMD_NEW_REWARD_GETCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackInt(m_dwLevel);

      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      // Decode reads the body before the head and returns the body size alone.
      m_dwLevel = unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
