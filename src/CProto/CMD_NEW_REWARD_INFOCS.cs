/*
 * Sends the player's level as an int body. The layout is identical to CMD_NEW_REWARD_GETCS, and
 * encoding packs the body at startIndex+7 before writing the head at index 0.
 */
using Protocol;

namespace CProto
{
  public class CMD_NEW_REWARD_INFOCS: ProtocolHead 
  {
    public int m_dwLevel;  // 玩家等级
    public CMD_NEW_REWARD_INFOCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackInt(m_dwLevel);

      buffersize = packBuffer.GetSize();
      // Len counts the 7 head bytes as well as the body.
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_dwLevel = unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
