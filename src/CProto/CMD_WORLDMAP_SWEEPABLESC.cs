/*
 * Sends a single map id for the sweep message, packed after the 7-byte head slot. Encode writes
 * the body, sets Len to the body size plus 7, then writes the head at index 0.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_SWEEPABLESC: ProtocolHead 
  {
    public uint m_dwMapID;  //扫荡Map的Id
    public CMD_WORLDMAP_SWEEPABLESC()
    {
    }

    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize,startIndex + 7);
      
      packBuffer.PackInt((int)m_dwMapID);

      buffersize = packBuffer.GetSize() ;
      Len = (ushort)(buffersize + 7);
      int idx=7;
      buffersize+=7;
      base.Encode(ref buffer,ref idx,0);
    }
      
    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7,tailIndex);
      
      // The uint cast reverses the int cast in Encode, so the id's bits survive.
      m_dwMapID = (uint)unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx=7;
      base.Decode(ref buffer,0,idx);
      return size;
    }
    
  }
}   
