/*
 * Serializes the auto-battle reply: a map id, four status bytes, eight int totals, then two
 * count-prefixed lists, monster ids as raw ints and award items as nested Item records. Encode and
 * Decode walk the fields in the same order, and the monster list must be fully read before the
 * award list's count can be found. Nested Item records are handled at the packer's current
 * position and report how far it must move. The head is handled last at index 0, with Len set to
 * the body size plus 7.
 */
using Protocol;

namespace CProto
{
  public class CMD_WORLDMAP_AUTOBATTLESC: ProtocolHead 
  {
    public int m_dwMapID;  // 当前战斗地图ID
    public byte m_bIsElite;  // 是否是精英场 //服务器重置的字段返回0表示无精英地图
    public byte m_bAction;  // 0查询/重置/更换成就 1开始自动战斗 2停止自动战斗
    /// <summary>
    /// Encode and Decode still process every later field whatever this byte holds; only readers of
    /// the decoded object can skip them.
    /// </summary>
    public byte m_bResult;  // 0成功 大于0则以下参数无效，同时也会返回让客户端重拉worldmap数据
    public byte m_bIsRuning;  // 是否正在自动战斗
    public int m_dwCostVigor;  // 战斗本张地图消耗的体力
    public int m_dwCostTime;  // 消耗的总时间
    public int m_dwCostTimePerRound;  // 每回合的消耗时间
    public int m_dwGainMoney;  // 战斗本张地图获取的金币
    public int m_dwGainExp;  // 战斗本张地图获取的经验
    public int m_dwGainContribution;  // 帮贡
    public int m_dwGainPopularity;  // 人气
    public int m_dwGainClover;  // 四叶草
    public short m_monsters_arraylen;  // monsters变长数组长度
    public uint[] m_monsters;  // 怪物列表
    public short m_dwAwardItem_arraylen;  // dwAwardItem变长数组长度
    public Item[] m_dwAwardItem;  // 获取的道具列表
    public CMD_WORLDMAP_AUTOBATTLESC()
    {
    }

    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
    {
      TPackBuffer packBuffer = new TPackBuffer(ref buffer, buffersize,startIndex + 7);
      
      packBuffer.PackInt(m_dwMapID);
      packBuffer.PackByte(m_bIsElite);
      packBuffer.PackByte(m_bAction);
      packBuffer.PackByte(m_bResult);
      packBuffer.PackByte(m_bIsRuning);
      packBuffer.PackInt(m_dwCostVigor);
      packBuffer.PackInt(m_dwCostTime);
      packBuffer.PackInt(m_dwCostTimePerRound);
      packBuffer.PackInt(m_dwGainMoney);
      packBuffer.PackInt(m_dwGainExp);
      packBuffer.PackInt(m_dwGainContribution);
      packBuffer.PackInt(m_dwGainPopularity);
      packBuffer.PackInt(m_dwGainClover);
      packBuffer.PackShort(m_monsters_arraylen);
      for ( int i = 0 ; i < m_monsters_arraylen; i++ )
      {
        // Monster ids are stored unsigned but packed as int with the same bits, so 4294967295 goes
        // out as -1 and returns as 4294967295 through the uint cast in Decode.
        packBuffer.PackInt((int)m_monsters[i]);
      }
      // Like the monster count, this value must be no greater than the array's length, because the
      // loop indexes by it.
      packBuffer.PackShort(m_dwAwardItem_arraylen);
      for ( int i = 0 ; i < m_dwAwardItem_arraylen; i++ )
      {
        Item m_dwAwardItemItem =  m_dwAwardItem[i];
        
        int posInBuffer = packBuffer.GetCurrentPosition();
        // The Item gets the space from its start to buffersize and writes back through left the
        // amount the packer then skips.
        int left = buffersize - posInBuffer;
        m_dwAwardItemItem.Encode(ref buffer,ref left,posInBuffer);
        packBuffer.SetPointOffset(left);
        
      }

      buffersize = packBuffer.GetSize() ;
      Len = (ushort)(buffersize + 7);
      int idx=7;
      buffersize+=7;
      base.Encode(ref buffer,ref idx,0);
    }
      
    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
    {
      TUnpackBuffer unpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7,tailIndex);
      
      m_dwMapID = unpackBuffer.UnPackInt();
      m_bIsElite = unpackBuffer.UnPackByte();
      m_bAction = unpackBuffer.UnPackByte();
      m_bResult = unpackBuffer.UnPackByte();
      m_bIsRuning = unpackBuffer.UnPackByte();
      m_dwCostVigor = unpackBuffer.UnPackInt();
      m_dwCostTime = unpackBuffer.UnPackInt();
      m_dwCostTimePerRound = unpackBuffer.UnPackInt();
      m_dwGainMoney = unpackBuffer.UnPackInt();
      m_dwGainExp = unpackBuffer.UnPackInt();
      m_dwGainContribution = unpackBuffer.UnPackInt();
      m_dwGainPopularity = unpackBuffer.UnPackInt();
      m_dwGainClover = unpackBuffer.UnPackInt();
      m_monsters_arraylen = unpackBuffer.UnPackShort();
      m_monsters = new uint[m_monsters_arraylen];
      for ( int i = 0 ; i < m_monsters_arraylen; i++ )
      {
        m_monsters[i] = (uint)unpackBuffer.UnPackInt();
      }
      m_dwAwardItem_arraylen = unpackBuffer.UnPackShort();
      // A fresh array replaces any previous one; a count of 0 yields an empty array, never null.
      m_dwAwardItem = new Item[m_dwAwardItem_arraylen];
      for ( int i = 0 ; i < m_dwAwardItem_arraylen; i++ )
      {
        int posInBuffer = unpackBuffer.GetCurrentPosition();
        Item m_dwAwardItemItem = new Item();
        int left = m_dwAwardItemItem.Decode(ref buffer,posInBuffer,tailIndex);
        unpackBuffer.SetPointOffset(left);
        
        m_dwAwardItem[i] = m_dwAwardItemItem;
      }

      int size = unpackBuffer.GetSize();
      Len = (ushort)(size + 7);
      int idx=7;
      base.Decode(ref buffer,0,idx);
      return size;

    }
    
  }
}   
