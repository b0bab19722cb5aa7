/*
 * Serializes the world map state reply: five unsigned ids, each sent as an int with the same bits,
 * then a count-prefixed list of MapTile records. Each tile encodes or decodes itself in the shared
 * buffer at the packer's current position and reports how far the packer must move. Both
 * directions keep the same field order and handle the head last.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_INFOSC:ProtocolHead
  {
    public uint m_dwCurrentMapID;  // 当前位置MapID
    public uint m_dwCurrentNodeID;  // 当前位置NodeID
    public uint m_dwMainCityID;  // 新手引导后的基地，客户端根据该ID查CMainCityTable表（NULL表示初始化）
    public uint m_dwActivityID;  // 城市事件刷新(0表示隐藏)
    public uint m_dwRoomID;  // 房间号
    public short m_maps_arraylen;  // maps变长数组长度
    public MapTile[] m_maps;  // 信息列表

    public CMD_WORLDMAP_INFOSC()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      // The cast keeps every bit, so an id such as 3000000000 is packed as -1294967296 and
      // restored by the uint cast in Decode.
      packBuffer.PackInt((int)m_dwCurrentMapID);
      packBuffer.PackInt((int)m_dwCurrentNodeID);
      packBuffer.PackInt((int)m_dwMainCityID);
      packBuffer.PackInt((int)m_dwActivityID);
      packBuffer.PackInt((int)m_dwRoomID);
      // The tile loop runs to this count, which must not exceed m_maps.Length.
      packBuffer.PackShort(m_maps_arraylen);
      for (int i = 0; i < m_maps_arraylen; ++i)
      {
        MapTile mapItem = m_maps[i];

        int posInBuffer = packBuffer.GetCurrentPosition();
        int left = buffersize - posInBuffer;
        mapItem.Encode(ref buffer, ref left, posInBuffer);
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

      m_dwCurrentMapID = (uint)unpackBuffer.UnPackInt();
      m_dwCurrentNodeID = (uint)unpackBuffer.UnPackInt();
      m_dwMainCityID = (uint)unpackBuffer.UnPackInt();
      m_dwActivityID = (uint)unpackBuffer.UnPackInt();
      m_dwRoomID = (uint)unpackBuffer.UnPackInt();
      m_maps_arraylen = unpackBuffer.UnPackShort();
      // The array is allocated from the decoded count; a negative count throws here.
      m_maps = new MapTile[m_maps_arraylen];
      for (int i = 0; i < m_maps_arraylen; ++i)
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        MapTile mapItem = new MapTile();
        // Tiles are decoded up to tailIndex, the same limit the outer unpacker uses.
        int left = mapItem.Decode(ref buffer, posInBuffer, tailIndex);
        unpackBuffer.SetPointOffset(left);

        m_maps[i] = mapItem;
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;

    }

  }
}
