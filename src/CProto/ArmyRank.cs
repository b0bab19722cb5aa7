/*
 * Defines three arena wire records, each with an Encode that packs its fields into a shared byte
 * array in declaration order and a Decode that reads them back in the same order. Strings travel
 * as a short length followed by raw bytes. MyArenaInfo nests a QuestAward and a list of ArenaRole
 * records. For each child it passes the same buffer at its current position, then moves its own
 * cursor by the size the child reports, so all three classes must agree on field order.
 */
using Protocol;

namespace CProto
{
//军衔详细信息服务器传给客户端
public class ArenaRole
{
	/// <summary>
	/// Encode writes this ahead of m_szName and Decode reads it first. Encode does not take it from
	/// m_szName.Length, so the caller must set it to match the array being sent.
	/// </summary>
	public short m_szName_arraylen;												//m_szName数组长度
    public byte[] m_szName;
	//基础表ID
	public ushort m_baseID;
	//排名
	public ushort m_wRank;
	//等级
	public byte m_bLevel;
	//roleid
	public uint m_RoleID;
	//战斗力
	public uint m_dwCombat;
	//军衔等级
	public int m_dwArmyRank;
	//奖励的描述
	public short m_szAwardDesc_arraylen;												//m_szAwardDesc数组长度
    public byte[] m_szAwardDesc;
	
	public ArenaRole()
	{
	}
	
    /// <summary>
    /// buffersize is in/out. On entry it is the room available from startIndex, and on exit it
    /// holds the packer's GetSize result, which MyArenaInfo passes to SetPointOffset to step past
    /// this record.
    /// </summary>
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackShort(m_szName_arraylen);
        buff.PackByteArray(ref m_szName);
        // Unsigned fields are cast to a signed type of the same width, which keeps their bits. A
        // rank of 40000 goes out as short -25536, and the ushort cast in Decode turns it back into
        // 40000.
        buff.PackShort((short)m_baseID);
        buff.PackShort((short)m_wRank);
        buff.PackByte(m_bLevel);
        buff.PackInt((int)m_RoleID);
        buff.PackInt((int)m_dwCombat);
        buff.PackInt(m_dwArmyRank);
        buff.PackShort(m_szAwardDesc_arraylen);
        buff.PackByteArray(ref m_szAwardDesc);
        buffersize = buff.GetSize();
    }

    /// <summary>
    /// Reads fields in exactly the order Encode wrote them and returns the unpacker's size, which a
    /// parent Decode uses to skip this record. A negative length prefix makes the array allocation
    /// throw.
    /// </summary>
    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_szName_arraylen = buff.UnPackShort();
		m_szName = new byte[m_szName_arraylen];
        m_szName = buff.UnPackByteArray( m_szName_arraylen);
		m_baseID = (ushort)buff.UnPackShort();
		m_wRank = (ushort)buff.UnPackShort();
		m_bLevel = buff.UnPackByte();
		m_RoleID = (uint)buff.UnPackInt();
		m_dwCombat = (uint)buff.UnPackInt();
		m_dwArmyRank = buff.UnPackInt();
		m_szAwardDesc_arraylen = buff.UnPackShort();
		m_szAwardDesc = new byte[m_szAwardDesc_arraylen];
        m_szAwardDesc = buff.UnPackByteArray( m_szAwardDesc_arraylen);
        int size = buff.GetSize();

        return size;
    }
}
//军衔pk结果
public class ArenaPKRet
{
	//PK 时间
	public uint m_dwPKTime;
	public short m_szReplayUUID_arraylen;										//m_szReplayUUID数组长度
    public byte[] m_szReplayUUID;
	public short m_szRivalName_arraylen;												//m_szRivalName数组长度
    public byte[] m_szRivalName;
	public byte m_bIsWin;
	//1表示主动，2表示被动
	public byte m_bIsAttacker;
	
	public ArenaPKRet()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt((int)m_dwPKTime);
        buff.PackShort(m_szReplayUUID_arraylen);
        buff.PackByteArray(ref m_szReplayUUID);
        buff.PackShort(m_szRivalName_arraylen);
        buff.PackByteArray(ref m_szRivalName);
        buff.PackByte(m_bIsWin);
        buff.PackByte(m_bIsAttacker);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwPKTime = (uint)buff.UnPackInt();
		m_szReplayUUID_arraylen = buff.UnPackShort();
		m_szReplayUUID = new byte[m_szReplayUUID_arraylen];
        m_szReplayUUID = buff.UnPackByteArray( m_szReplayUUID_arraylen);
		m_szRivalName_arraylen = buff.UnPackShort();
		m_szRivalName = new byte[m_szRivalName_arraylen];
        m_szRivalName = buff.UnPackByteArray( m_szRivalName_arraylen);
		m_bIsWin = buff.UnPackByte();
		m_bIsAttacker = buff.UnPackByte();
        int size = buff.GetSize();

        return size;
    }
}
//我的军衔信息
public class MyArenaInfo
{
	//当前的玩家排名
	public ushort m_wRank;
	//当前的连胜
	public ushort m_wContinueWin;
	//剩余挑战次数
	public byte m_bLeftCount;
	//已购买挑战次数
	public byte m_addedCount;
	//领取奖励剩余的最大时间
	public uint m_dwGotAwardTimeLeft;
	//剩余的冷却时间
	public ushort m_wCoolSeconds;
	//是否需要冷却
	public byte m_bIsNeedCool;
	//领奖奖励，物品状态，注意，领取信息下可能没有
	public QuestAward m_Award;
	//可以pk的列表
	public short m_CanPKRoleList_arraylen;												//m_CanPKRoleList数组长度
    public ArenaRole[] m_CanPKRoleList;  
	
	public MyArenaInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackShort((short)m_wRank);
        buff.PackShort((short)m_wContinueWin);
        buff.PackByte(m_bLeftCount);
        buff.PackByte(m_addedCount);
        buff.PackInt((int)m_dwGotAwardTimeLeft);
        buff.PackShort((short)m_wCoolSeconds);
        buff.PackByte(m_bIsNeedCool);
        // The award encodes itself into the shared buffer at the current position. leftSize starts
        // as the capacity left after what this record has already written, e.g. 200 - (130 - 100)
        // = 170. It comes back as the award's own size, which then advances this packer. m_Award
        // must be set before Encode because it is dereferenced here.
        int offsetm_Award = buff.GetCurrentPosition();
        int leftSizem_Award = buffersize-(offsetm_Award-startIndex);
        m_Award.Encode(ref buffer, ref leftSizem_Award, offsetm_Award);
        buff.SetPointOffset(leftSizem_Award);
        buff.PackShort(m_CanPKRoleList_arraylen);
        // The loop runs on the count field, not the array length, so m_CanPKRoleList needs at
        // least that many entries. A count of zero writes only the count.
        for (int i=0; i<m_CanPKRoleList_arraylen; ++i)
        {
            ArenaRole value = (ArenaRole)m_CanPKRoleList[i];
            int offset = buff.GetCurrentPosition();
            int leftSize = buffersize-(offset-startIndex);
            value.Encode(ref buffer, ref leftSize, offset);
            buff.SetPointOffset(leftSize);
        }
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_wRank = (ushort)buff.UnPackShort();
		m_wContinueWin = (ushort)buff.UnPackShort();
		m_bLeftCount = buff.UnPackByte();
		m_addedCount = buff.UnPackByte();
		m_dwGotAwardTimeLeft = (uint)buff.UnPackInt();
		m_wCoolSeconds = (ushort)buff.UnPackShort();
		m_bIsNeedCool = buff.UnPackByte();
        // A QuestAward is always created and decoded before the role count, so the award bytes
        // must be present at this point in the stream.
        m_Award = new QuestAward();
        int curPosm_Award = buff.GetCurrentPosition();
        int movedLenm_Award = m_Award.Decode( ref buffer, curPosm_Award, tailIndex);
        buff.SetPointOffset( movedLenm_Award);
		m_CanPKRoleList_arraylen = buff.UnPackShort();
		m_CanPKRoleList = new ArenaRole[m_CanPKRoleList_arraylen];
		// Each ArenaRole decodes from the current position up to the shared tailIndex. The size it
		// returns advances this unpacker, so the next role starts right after it.
		for ( int i=0; i<m_CanPKRoleList_arraylen; ++i)
        {
            int curPos = buff.GetCurrentPosition();
            ArenaRole value = new ArenaRole();
            int movedLen = value.Decode( ref buffer, curPos, tailIndex);
            buff.SetPointOffset( movedLen);
            m_CanPKRoleList[i] = value;
        }
        int size = buff.GetSize();

        return size;
    }
}
}
