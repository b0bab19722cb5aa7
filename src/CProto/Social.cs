/*
 * Defines social wire records: a mood string, full and brief friend entries, online status, and a
 * list of worn items. Each Encode writes fields in declaration order into a shared byte array, and
 * each Decode reads them back in that order, with every string sent as a short length followed by
 * raw bytes. FriendWearInfo hands each worn item to PackObj, encoding or decoding it at the
 * current position and moving its cursor by the size the item reports.
 */
using Protocol;

namespace CProto
{
//玩家详细信息
public class RelationInfo
{
	//心情
	public short m_szMood_arraylen;												//m_szMood数组长度
    public byte[] m_szMood;
	
	public RelationInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
		// The length goes out separately from the bytes, so it must be set to match m_szMood
		// before encoding.
		buff.PackShort(m_szMood_arraylen);
        buff.PackByteArray(ref m_szMood);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_szMood_arraylen = buff.UnPackShort();
		m_szMood = new byte[m_szMood_arraylen];
        m_szMood = buff.UnPackByteArray( m_szMood_arraylen);
        int size = buff.GetSize();

        return size;
    }
}
//玩家好友信息
public class GameFriend
{
	//列表有序位置
	public int m_dwPos;
	//guid
	public uint m_dwGUID;
	//好友是否添加到玩家列表中
	public byte m_cAddedByHer;
	//玩家名字
	public short m_szName_arraylen;												//m_szName数组长度
    public byte[] m_szName;
	//玩家心情
	public short m_szMood_arraylen;												//m_szMood数组长度
    public byte[] m_szMood;
	//所属势力
	public short m_szArmyGroup_arraylen;												//m_szArmyGroup数组长度
    public byte[] m_szArmyGroup;
	//玩家等级
	public uint m_nLevel;
	//玩家是否在线
	public byte m_cOnline;
	//玩家职业DIBS_JOB_TYPE_FIRST和DIBS_JOB_TYPE_SECOND以下
	public byte m_cJob;
	
	public GameFriend()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt(m_dwPos);
        buff.PackInt((int)m_dwGUID);
        buff.PackByte(m_cAddedByHer);
        // Three strings follow one another, each with its own length prefix. Decode can find each
        // later string only by first reading the length before it.
        buff.PackShort(m_szName_arraylen);
        buff.PackByteArray(ref m_szName);
        buff.PackShort(m_szMood_arraylen);
        buff.PackByteArray(ref m_szMood);
        buff.PackShort(m_szArmyGroup_arraylen);
        buff.PackByteArray(ref m_szArmyGroup);
        // Level is a uint packed as int and restored by the uint cast on decode.
        buff.PackInt((int)m_nLevel);
        buff.PackByte(m_cOnline);
        buff.PackByte(m_cJob);
        buffersize = buff.GetSize();
    }

    /// <summary>
    /// Reads the same sequence Encode writes and returns the unpacker's size, which the caller uses
    /// to step past this friend.
    /// </summary>
    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwPos = buff.UnPackInt();
		m_dwGUID = (uint)buff.UnPackInt();
		m_cAddedByHer = buff.UnPackByte();
		m_szName_arraylen = buff.UnPackShort();
		m_szName = new byte[m_szName_arraylen];
        m_szName = buff.UnPackByteArray( m_szName_arraylen);
		m_szMood_arraylen = buff.UnPackShort();
		m_szMood = new byte[m_szMood_arraylen];
        m_szMood = buff.UnPackByteArray( m_szMood_arraylen);
		m_szArmyGroup_arraylen = buff.UnPackShort();
		m_szArmyGroup = new byte[m_szArmyGroup_arraylen];
        m_szArmyGroup = buff.UnPackByteArray( m_szArmyGroup_arraylen);
		m_nLevel = (uint)buff.UnPackInt();
		m_cOnline = buff.UnPackByte();
		m_cJob = buff.UnPackByte();
        int size = buff.GetSize();

        return size;
    }
}
//玩家好友简略信息
public class GameFriendBrief
{
	//玩家guid
	public uint m_dwGUID;
	public short m_szName_arraylen;												//m_szName数组长度
    public byte[] m_szName;
	
	public GameFriendBrief()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // Only the GUID and then the name are sent, with no position or status fields.
        buff.PackInt((int)m_dwGUID);
        buff.PackShort(m_szName_arraylen);
        buff.PackByteArray(ref m_szName);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwGUID = (uint)buff.UnPackInt();
		m_szName_arraylen = buff.UnPackShort();
		m_szName = new byte[m_szName_arraylen];
        m_szName = buff.UnPackByteArray( m_szName_arraylen);
        int size = buff.GetSize();

        return size;
    }
}
//玩家精简好友信息
public class FriendOnlineInfo
{
	//guid
	public uint m_dwGUID;
	public byte m_cOnline;

	
	public FriendOnlineInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt((int)m_dwGUID);
        buff.PackByte(m_cOnline);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwGUID = (uint)buff.UnPackInt();
		m_cOnline = buff.UnPackByte();
        int size = buff.GetSize();

        return size;
    }
}
//玩家佩戴信息
public class FriendWearInfo
{
	//佩戴物品
	public short m_astWear_arraylen;												//m_astWear数组长度
    public PackObj[] m_astWear;   
	
	public FriendWearInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
		buff.PackShort(m_astWear_arraylen);
        // The item count drives the loop, so m_astWear needs at least that many PackObj entries.
        // Each is encoded at the current position with leftSize set to the room left since
        // startIndex, e.g. 256 - (40 - 0) = 216, and the size it reports moves this packer on.
        for (int i=0; i<m_astWear_arraylen; ++i)
        {
            PackObj value = (PackObj)m_astWear[i];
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

		m_astWear_arraylen = buff.UnPackShort();
		m_astWear = new PackObj[m_astWear_arraylen];
		// Each PackObj is newly created and decoded up to the shared tailIndex. The length it
		// returns advances the unpacker so the next item starts right after it, and a count of
		// zero leaves an empty array.
		for ( int i=0; i<m_astWear_arraylen; ++i)
        {
            int curPos = buff.GetCurrentPosition();
            PackObj value = new PackObj();
            int movedLen = value.Decode( ref buffer, curPos, tailIndex);
            buff.SetPointOffset( movedLen);
            m_astWear[i] = value;
        }
        int size = buff.GetSize();

        return size;
    }
}
}
