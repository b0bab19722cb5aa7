/*
 * Packs the warp request as four unsigned ids, map, node, activity and room, each sent as an int
 * with its bits kept. Decode reads them back in the same order, so reordering one side shifts
 * every later field.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_WARPCS: ProtocolHead 
  {
    public uint m_dwMapID;  // MapID
    public uint m_dwNodeID;  // NodeID， 若节点类型为Type_Map，null
    public uint m_dwActivityID;  // 0：对公共节点的操作，否则为对娱乐节点的操作
    public uint m_dwRoomID;  // 房间ID，进出为NULL
    public CMD_WORLDMAP_WARPCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      // A value of zero is packed like any other id; nothing here treats it specially.
      packBuffer.PackInt((int)m_dwMapID);
      packBuffer.PackInt((int)m_dwNodeID);
      packBuffer.PackInt((int)m_dwActivityID);
      packBuffer.PackInt((int)m_dwRoomID);

      // buffersize now becomes the body size; Len and the returned buffersize add the 7 head
      // bytes.
      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_dwMapID = (uint)unpackBuffer.UnPackInt();
      m_dwNodeID = (uint)unpackBuffer.UnPackInt();
      m_dwActivityID = (uint)unpackBuffer.UnPackInt();
      m_dwRoomID = (uint)unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
