/*
 * Defines two leaderboard wire records, one for a top-ranked role and one for a tower-climb entry.
 * Each packs its fields in declaration order and unpacks them in the same order. Both carry a name
 * as a short length followed by raw bytes, placed between numeric fields.
 */
using Protocol;

namespace CProto
{
//最高排行角色信息
public class TopRankInfo
{
	//ID
	public uint m_RoleID;
	public short m_szName_arraylen;												//m_szName数组长度
    public byte[] m_szName;
	//等级
	public byte m_bLevel;
	//战斗力
	public uint m_dwCombat;
	//阵营SOCIAL_RANKER_GOOD 0x01 SOCIAL_RANKER_NEUTRAL 0x02 SOCIAL_RANKER_EVIL 0x03
	public byte m_bTrendency;
	
	public TopRankInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // The uint role ID and combat value are cast to int for packing and back to uint in
        // Decode, so values above int.MaxValue come through unchanged.
        buff.PackInt((int)m_RoleID);
        buff.PackShort(m_szName_arraylen);
        buff.PackByteArray(ref m_szName);
        buff.PackByte(m_bLevel);
        buff.PackInt((int)m_dwCombat);
        buff.PackByte(m_bTrendency);
        buffersize = buff.GetSize();
    }

    /// <summary>
    /// Returns the unpacker's size so a containing record can step past this entry.
    /// </summary>
    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_RoleID = (uint)buff.UnPackInt();
		m_szName_arraylen = buff.UnPackShort();
		m_szName = new byte[m_szName_arraylen];
        m_szName = buff.UnPackByteArray( m_szName_arraylen);
		m_bLevel = buff.UnPackByte();
		m_dwCombat = (uint)buff.UnPackInt();
		m_bTrendency = buff.UnPackByte();
        int size = buff.GetSize();

        return size;
    }
}
//镇妖塔单个排行记录
public class TowerRank
{
	//角色ID
	public uint m_RoleID;
	//角色军衔等级
	public int m_RoleArmyRank;
	//角色名字
	public short m_szName_arraylen;												//m_szName数组长度
    public byte[] m_szName;
	//角色等级
	public int m_dwLevel;
	//角色战斗力
	public int m_dwCombat;
	//最高层数
	public int m_dwTower;
	
	public TowerRank()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // The army rank comes before the name here, whereas in TopRankInfo the name follows the ID
        // directly, so the two records are not interchangeable on the wire.
        buff.PackInt((int)m_RoleID);
        buff.PackInt(m_RoleArmyRank);
        buff.PackShort(m_szName_arraylen);
        buff.PackByteArray(ref m_szName);
        buff.PackInt(m_dwLevel);
        buff.PackInt(m_dwCombat);
        buff.PackInt(m_dwTower);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_RoleID = (uint)buff.UnPackInt();
		m_RoleArmyRank = buff.UnPackInt();
		m_szName_arraylen = buff.UnPackShort();
		m_szName = new byte[m_szName_arraylen];
        m_szName = buff.UnPackByteArray( m_szName_arraylen);
		m_dwLevel = buff.UnPackInt();
		m_dwCombat = buff.UnPackInt();
		m_dwTower = buff.UnPackInt();
        int size = buff.GetSize();

        return size;
    }
}
}
