/*
 * Message classes that serialize a seven-byte header plus a fixed body to and from byte arrays,
 * with multi-byte fields in network byte order. Each command class packs its body first, starting
 * seven bytes past startIndex. It then sets Len to the body size plus seven and calls the base
 * Encode, which writes Len, ProtoVer, Cmd and Crypted into bytes 0 to 6. The header comes after
 * the body because Len is only known once the body is packed. Decode reads the body the same way,
 * then reads the header from the front of the buffer.
 */
using System;
namespace CProto
{
  public class CMD_MIRACLE_WING_STRENGTHENCS : ProtocolHead
  {
    public byte m_bWingID;
    public byte m_bWingStar;
    public byte m_bCurrency;
    
    public CMD_MIRACLE_WING_STRENGTHENCS()
    {
    }
    
    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      // Body packing starts seven bytes in, leaving room for the header; the incoming buffersize
      // is the capacity, so writing stops at startIndex+7+buffersize and throws past it.
      Protocol.TPackBuffer buf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex+7);
      buf.PackByte(m_bWingID);
      buf.PackByte(m_bWingStar);
      buf.PackByte(m_bCurrency);
      buffersize = buf.GetSize();
      // Example: three one-byte fields give a body of 3, so Len and the returned buffersize are
      // both 10.
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      buffersize = buffersize + 7;
      // index_ is 7, so the header writer is limited to the seven bytes at index 0; it leaves
      // index_ at 7 and does not change buffersize.
      base.Encode(ref buffer, ref index_, 0);
    }
    
    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer buf = new Protocol.TUnpackBuffer(ref buffer, startIndex+7, tailIndex);
      m_bWingID = buf.UnPackByte();
      m_bWingStar = buf.UnPackByte();
      m_bCurrency = buf.UnPackByte();
      int buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      // The header fields, Len included, are then read from bytes 0 to 6, replacing the Len
      // computed above; the return value counts body bytes only.
      base.Decode(ref buffer, 0, index_);     
      return buffersize;
    }
  }
  public class CMD_MIRACLE_WING_STRENGTHENSC : ProtocolHead
  {
    public byte m_bWingID;
    public ushort m_bWingStar;
    public byte m_bResult;
    
    public CMD_MIRACLE_WING_STRENGTHENSC()
    {
    }
    
    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer buf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex+7);
      buf.PackByte(m_bWingID);
      // The cast to Int16 keeps the same 16 bits, so values above 32767 still round-trip through
      // the ushort cast in Decode.
      buf.PackShort((System.Int16)m_bWingStar);
      buf.PackByte(m_bResult);
      buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      buffersize = buffersize + 7;
      base.Encode(ref buffer, ref index_, 0);
    }
    
    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer buf = new Protocol.TUnpackBuffer(ref buffer, startIndex+7, tailIndex);
      m_bWingID = buf.UnPackByte();
      m_bWingStar = (ushort)buf.UnPackShort();
      m_bResult = buf.UnPackByte();
      int buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      base.Decode(ref buffer, 0, index_);     
      return buffersize;
    }
  }
  public class CMD_MIRACLE_WING_UPGRADECS : ProtocolHead
  {
    public byte m_bWingID;
    public ushort m_wWingMerit;
    public byte m_bCurrency;
    
    public CMD_MIRACLE_WING_UPGRADECS()
    {
    }
    
    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer buf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex+7);
      buf.PackByte(m_bWingID);
      buf.PackShort((System.Int16)m_wWingMerit);
      buf.PackByte(m_bCurrency);
      buffersize = buf.GetSize();
      // Body is 1+2+1 = 4 bytes, so Len is 11.
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      buffersize = buffersize + 7;
      base.Encode(ref buffer, ref index_, 0);
    }
    
    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer buf = new Protocol.TUnpackBuffer(ref buffer, startIndex+7, tailIndex);
      m_bWingID = buf.UnPackByte();
      m_wWingMerit = (ushort)buf.UnPackShort();
      m_bCurrency = buf.UnPackByte();
      int buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      base.Decode(ref buffer, 0, index_);     
      return buffersize;
    }
  }
  public class CMD_MIRACLE_WING_UPGRADESC : ProtocolHead
  {
    public byte m_bWingID;
    public ushort m_wWingMerit;
    public byte m_bResult;
    
    public CMD_MIRACLE_WING_UPGRADESC()
    {
    }
    
    public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer buf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex+7);
      buf.PackByte(m_bWingID);
      buf.PackShort((System.Int16)m_wWingMerit);
      buf.PackByte(m_bResult);
      buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      buffersize = buffersize + 7;
      base.Encode(ref buffer, ref index_, 0);
    }
    
    public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer buf = new Protocol.TUnpackBuffer(ref buffer, startIndex+7, tailIndex);
      m_bWingID = buf.UnPackByte();
      m_wWingMerit = (ushort)buf.UnPackShort();
      m_bResult = buf.UnPackByte();
      int buffersize = buf.GetSize();
      Len = (ushort)(buffersize + 7);
      int index_ = 7;
      base.Decode(ref buffer, 0, index_);     
      return buffersize;
    }
  }
  /// <summary>
  /// Seven-byte header shared by every message: Len (2), ProtoVer (2), Cmd (2) and Crypted (1),
  /// where Len counts header plus body.
  /// </summary>
  public class ProtocolHead 
  {
    public ushort Len;
    public ushort ProtoVer;
    public ushort Cmd;
    public byte Crypted;
    
    public ProtocolHead()
    {
    }
    
    public virtual void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer buf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex);
      buf.PackShort((short)Len);
      buf.PackShort((short)ProtoVer);
      buf.PackShort((short)Cmd);
      buf.PackByte(Crypted);
      // Reports the absolute write position, startIndex plus 7, not a byte count.
      buffersize = buf.GetCurrentPosition();
    }
    
    public virtual int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer buf = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
      Len = (ushort)buf.UnPackShort();
      ProtoVer = (ushort)buf.UnPackShort();
      Cmd = (ushort)buf.UnPackShort();
      Crypted = buf.UnPackByte();
      // Returns the absolute read position after the header, startIndex plus 7.
      int buffersize = buf.GetCurrentPosition();
      return buffersize;
    }
  }
}// end of namespace CProto
