/*
 * Serializes the warp reply: a result byte followed by map, node and room ids, each unsigned id
 * sent as an int with its bits preserved. Encode writes the body at startIndex+7 before the head
 * at index 0, and Decode reads in the same order.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_WARPSC: ProtocolHead 
  {
    public byte m_bResult;  // 结果
    public uint m_dwMapID;  // 进入或者离开MapID
    public uint m_dwNodeID;  // 节点类型为Type_Node才有初始化
    public uint m_dwRoomID;  // 进入或者离开Room
    public CMD_WORLDMAP_WARPSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      // The result byte comes first, so every id follows it at a fixed position.
      packBuffer.PackByte(m_bResult);
      packBuffer.PackInt((int)m_dwMapID);
      packBuffer.PackInt((int)m_dwNodeID);
      packBuffer.PackInt((int)m_dwRoomID);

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
      m_dwMapID = (uint)unpackBuffer.UnPackInt();
      m_dwNodeID = (uint)unpackBuffer.UnPackInt();
      m_dwRoomID = (uint)unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      // Len is set from the decoded body size plus 7 before the head is read.
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
