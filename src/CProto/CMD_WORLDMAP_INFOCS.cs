/*
 * Sends a world map info request whose body is one type byte, placed after the 7-byte head slot.
 * Encode packs it before setting Len and writing the head at index 0, and Decode reads it before
 * the head.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_INFOCS: ProtocolHead 
  {
    public byte m_bType;  // enInfoRequestType
    public CMD_WORLDMAP_INFOCS()
    {
    }

    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);

      packBuffer.PackByte(m_bType);

      buffersize = packBuffer.GetSize();
      Len = (ushort)(buffersize + 7);
      int idx = 7;
      buffersize += 7;
      base.Encode(ref buffer, ref idx, 0);
    }

    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);

      m_bType = unpackBuffer.UnPackByte();

      // Decode's return value is this body size, without the 7 head bytes.
      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx = 7;
      base.Decode(ref buffer, 0, idx);
      return size;
    }

  }
}
