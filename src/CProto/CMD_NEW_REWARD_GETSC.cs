/*
 * Serializes the level reward reply: a result byte, a short remaining time, then a count-prefixed
 * list of NewReward records whose own Encode and Decode run at the packer's current position. The
 * layout matches CMD_NEW_REWARD_INFOSC field for field.
 */
using Protocol;

namespace CProto
{
  public class CMD_NEW_REWARD_GETSC:ProtocolHead
  {
    public byte m_bResult;  // 错误码
    public ushort m_wLeftTime;  // 剩余时间（以秒为单位）
    public short m_astReward_arraylen;  // astReward变长数组长度
    public NewReward[] m_astReward;  // 等级奖励列表

    public CMD_NEW_REWARD_GETSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackByte(m_bResult);
      // The unsigned time goes out as a short with its bits unchanged, so 40000 is packed as
      // -25536 and the ushort cast in Decode turns it back into 40000.
      packBuffer.PackShort((short)m_wLeftTime);
      // This count, not m_astReward.Length, drives the loop, so it must not exceed the array's
      // length.
      packBuffer.PackShort(m_astReward_arraylen);
      for (int i = 0; i < m_astReward_arraylen; ++i)
      {
        NewReward rewardItem = m_astReward[i];

        int posInBuffer = packBuffer.GetCurrentPosition();
        int left = buffersize - posInBuffer;
        rewardItem.Encode(ref buffer, ref left, posInBuffer);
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

      m_bResult = unpackBuffer.UnPackByte();
      m_wLeftTime = (ushort)unpackBuffer.UnPackShort();
      m_astReward_arraylen = unpackBuffer.UnPackShort();
      m_astReward = new NewReward[m_astReward_arraylen];
      for (int i = 0; i < m_astReward_arraylen; ++i)
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        NewReward rewardItem = new NewReward();
        int left = rewardItem.Decode(ref buffer, posInBuffer, tailIndex);
        // Advances the outer unpacker by the amount the nested Decode reports.
        unpackBuffer.SetPointOffset(left);

        m_astReward[i] = rewardItem;
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;

    }

  }
}
