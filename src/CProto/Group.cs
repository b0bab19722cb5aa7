/*
 * Defines guild wire records: GangRole describes one member, and GangBriefData summarizes a guild
 * and carries two GangRole lists. Each Encode writes fields in declaration order into a shared
 * byte array, and each Decode reads them back in the same order, with strings sent as a short
 * length followed by raw bytes. GangBriefData handles the join-request list and then the member
 * list through GangRole, moving its own cursor by the size each element reports, so field and list
 * order must agree on both sides.
 */
using Protocol;

namespace CProto
{
//公会成员详细信息
public class GangRole
{
	//公会成员角色ID
	public uint m_dwRoleId;
	//玩家等级
	public int m_dwRoleLvl;
	//当前帮会贡献度
	public int m_dwContribution;
	//当前帮会名声
	public int m_dwReputation;
	//战斗力
	public int m_dwCombat;
	//排名
	public int m_dwRank;
	//角色职业
	public int m_dwRoleProfession;
	//角色类型  0 角色ID， 1  AI队友ID
	public int m_dwRoleType;
	/// <summary>
	/// Packed right after the eight int fields. It must equal the length of the m_szRoleName bytes
	/// that Encode writes next.
	/// </summary>
	public short m_szRoleName_arraylen;												//m_szRoleName数组长度
    public byte[] m_szRoleName;
	
	public GangRole()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // m_dwRoleId is the only unsigned field here. It is cast to int for packing, which keeps
        // its bits, and the uint cast in Decode restores it.
        buff.PackInt((int)m_dwRoleId);
        buff.PackInt(m_dwRoleLvl);
        buff.PackInt(m_dwContribution);
        buff.PackInt(m_dwReputation);
        buff.PackInt(m_dwCombat);
        buff.PackInt(m_dwRank);
        buff.PackInt(m_dwRoleProfession);
        buff.PackInt(m_dwRoleType);
        buff.PackShort(m_szRoleName_arraylen);
        buff.PackByteArray(ref m_szRoleName);
        buffersize = buff.GetSize();
    }

    /// <summary>
    /// Returns the unpacker's size, which GangBriefData uses to step to the next GangRole. Changing
    /// the field list here shifts every member after the first.
    /// </summary>
    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwRoleId = (uint)buff.UnPackInt();
		m_dwRoleLvl = buff.UnPackInt();
		m_dwContribution = buff.UnPackInt();
		m_dwReputation = buff.UnPackInt();
		m_dwCombat = buff.UnPackInt();
		m_dwRank = buff.UnPackInt();
		m_dwRoleProfession = buff.UnPackInt();
		m_dwRoleType = buff.UnPackInt();
		m_szRoleName_arraylen = buff.UnPackShort();
		m_szRoleName = new byte[m_szRoleName_arraylen];
        m_szRoleName = buff.UnPackByteArray( m_szRoleName_arraylen);
        int size = buff.GetSize();

        return size;
    }
}
//公会简要信息
public class GangBriefData
{
	//会长ID
	public int m_dwFounderId;
	//公会旗帜Logo ID
	public int m_dwFlagId;
	//公会旗帜色彩HexColorsValue
	public int m_dwFlagColor;
	//公会名字
	public short m_szGangName_arraylen;												//m_szGangName数组长度
    public byte[] m_szGangName;
	//等级（会长等级）
	public int m_dwLvl;
	//当前帮会名声
	public int m_dwReputation;
	//会长名字
	public short m_szLeaderName_arraylen;												//m_szLeaderName数组长度
    public byte[] m_szLeaderName;
	//公会宣言
	public short m_szDeclaration_arraylen;												//m_szDeclaration数组长度
    public byte[] m_szDeclaration;
	//公会公告
	public short m_szAnnouncement_arraylen;												//m_szAnnouncement数组长度
    public byte[] m_szAnnouncement;
	//活跃值
	public int m_dwAreaCnt;
	//人数
	public int m_dwEliteCnt;
	//榜帮人数
	public int m_dwJulong;
	//打帮人数
	public int m_dwDaDi;
	//请求加入列表
	public short m_dwJoinList_arraylen;												//m_dwJoinList数组长度
    public GangRole[] m_dwJoinList;  
	//公会内部会员列表
	public short m_dwRoleList_arraylen;												//m_dwRoleList数组长度
    public GangRole[] m_dwRoleList;  
	
	public GangBriefData()
	{
	}
	
    /// <summary>
    /// This field order is the wire format. Four variable-length strings sit between the int
    /// fields, so Decode must read each length before it can locate the fields after it.
    /// </summary>
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt(m_dwFounderId);
        buff.PackInt(m_dwFlagId);
        buff.PackInt(m_dwFlagColor);
        buff.PackShort(m_szGangName_arraylen);
        buff.PackByteArray(ref m_szGangName);
        buff.PackInt(m_dwLvl);
        buff.PackInt(m_dwReputation);
        buff.PackShort(m_szLeaderName_arraylen);
        buff.PackByteArray(ref m_szLeaderName);
        buff.PackShort(m_szDeclaration_arraylen);
        buff.PackByteArray(ref m_szDeclaration);
        buff.PackShort(m_szAnnouncement_arraylen);
        buff.PackByteArray(ref m_szAnnouncement);
        buff.PackInt(m_dwAreaCnt);
        buff.PackInt(m_dwEliteCnt);
        buff.PackInt(m_dwJulong);
        buff.PackInt(m_dwDaDi);
        // The join-request list is written before the member list. Each count comes first and
        // drives its loop, so the array must hold at least that many entries, and a count of zero
        // writes only the count.
        buff.PackShort(m_dwJoinList_arraylen);
        for (int i=0; i<m_dwJoinList_arraylen; ++i)
        {
            GangRole value = (GangRole)m_dwJoinList[i];
            int offset = buff.GetCurrentPosition();
            // leftSize is the capacity left from this element's offset; for example, buffersize
            // 500, startIndex 0 and offset 120 give 380. After Encode it holds the element's own
            // size, which is passed to SetPointOffset to move past the element.
            int leftSize = buffersize-(offset-startIndex);
            value.Encode(ref buffer, ref leftSize, offset);
            buff.SetPointOffset(leftSize);
        }
        buff.PackShort(m_dwRoleList_arraylen);
        for (int i=0; i<m_dwRoleList_arraylen; ++i)
        {
            GangRole value = (GangRole)m_dwRoleList[i];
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

		m_dwFounderId = buff.UnPackInt();
		m_dwFlagId = buff.UnPackInt();
		m_dwFlagColor = buff.UnPackInt();
		m_szGangName_arraylen = buff.UnPackShort();
		m_szGangName = new byte[m_szGangName_arraylen];
        m_szGangName = buff.UnPackByteArray( m_szGangName_arraylen);
		m_dwLvl = buff.UnPackInt();
		m_dwReputation = buff.UnPackInt();
		m_szLeaderName_arraylen = buff.UnPackShort();
		m_szLeaderName = new byte[m_szLeaderName_arraylen];
        m_szLeaderName = buff.UnPackByteArray( m_szLeaderName_arraylen);
		m_szDeclaration_arraylen = buff.UnPackShort();
		m_szDeclaration = new byte[m_szDeclaration_arraylen];
        m_szDeclaration = buff.UnPackByteArray( m_szDeclaration_arraylen);
		m_szAnnouncement_arraylen = buff.UnPackShort();
		m_szAnnouncement = new byte[m_szAnnouncement_arraylen];
        m_szAnnouncement = buff.UnPackByteArray( m_szAnnouncement_arraylen);
		m_dwAreaCnt = buff.UnPackInt();
		m_dwEliteCnt = buff.UnPackInt();
		m_dwJulong = buff.UnPackInt();
		m_dwDaDi = buff.UnPackInt();
		// Each list gets a new array sized by its count, and each entry is a new GangRole decoded
		// up to the shared tailIndex. The two lists therefore read the remaining bytes one after
		// the other, in order.
		m_dwJoinList_arraylen = buff.UnPackShort();
		m_dwJoinList = new GangRole[m_dwJoinList_arraylen];
		for ( int i=0; i<m_dwJoinList_arraylen; ++i)
        {
            int curPos = buff.GetCurrentPosition();
            GangRole value = new GangRole();
            int movedLen = value.Decode( ref buffer, curPos, tailIndex);
            buff.SetPointOffset( movedLen);
            m_dwJoinList[i] = value;
        }
		m_dwRoleList_arraylen = buff.UnPackShort();
		m_dwRoleList = new GangRole[m_dwRoleList_arraylen];
		for ( int i=0; i<m_dwRoleList_arraylen; ++i)
        {
            int curPos = buff.GetCurrentPosition();
            GangRole value = new GangRole();
            int movedLen = value.Decode( ref buffer, curPos, tailIndex);
            buff.SetPointOffset( movedLen);
            m_dwRoleList[i] = value;
        }
        int size = buff.GetSize();

        return size;
    }
}
}
