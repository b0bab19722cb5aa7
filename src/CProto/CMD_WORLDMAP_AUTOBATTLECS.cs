/*
 * Packs the auto-battle request with a variable list first: a short count and that many map ids,
 * followed by the action byte, the elite flag and the round count. Because the list comes first,
 * the offsets of the three trailing fields depend on the count, so Decode must read the whole list
 * before them.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_AUTOBATTLECS: ProtocolHead 
  {
    public short m_dwMapIds_arraylen;  // dwMapIds变长数组长度
    public int[] m_dwMapIds;  // Maps列表
    public byte m_bAction;  // 0查询/重置/更换成就 1开始自动战斗 2停止自动战斗
    public byte m_bIsElite;  // 是否是精英场
    public int m_dwRounds;  // 自动战斗次数 //如果是初始化战斗只设置ID和回合，不设置行动
    public CMD_WORLDMAP_AUTOBATTLECS()
    {
    }

    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize,startIndex + 7);
      
      packBuffer.PackShort(m_dwMapIds_arraylen);
      // A count of 0 writes only the prefix, and m_dwMapIds may then be null.
      for ( int i = 0 ; i < m_dwMapIds_arraylen; i++ )
      {
        packBuffer.PackInt(m_dwMapIds[i]);
      }
      packBuffer.PackByte(m_bAction);
      packBuffer.PackByte(m_bIsElite);
      packBuffer.PackInt(m_dwRounds);

      buffersize = packBuffer.GetSize() ;
      Len = (ushort)(buffersize + 7);
      int idx=7;
      buffersize+=7;
      base.Encode(ref buffer,ref idx,0);
    }
      
    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7,tailIndex);

      m_dwMapIds_arraylen = unpackBuffer.UnPackShort();
      // The array is allocated from the decoded count; a negative value throws before any later
      // field is read.
      m_dwMapIds = new int[m_dwMapIds_arraylen];
      for ( int i = 0 ; i < m_dwMapIds_arraylen; i++ )
      {
        m_dwMapIds[i] = unpackBuffer.UnPackInt();
      }
      m_bAction = unpackBuffer.UnPackByte();
      m_bIsElite = unpackBuffer.UnPackByte();
      m_dwRounds = unpackBuffer.UnPackInt();

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx=7;
      base.Decode(ref buffer,0,idx);
      return size;
    }
    
  }
}   
