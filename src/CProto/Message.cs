/*
 * Defines message records and offline bag contents as wire records whose Encode and Decode write
 * and read fields in declaration order over a shared byte array. OfflineBagPkg holds a description
 * string and a list of OfflineBag entries, encoding or decoding each entry in place and moving its
 * cursor by the size the entry reports.
 */
using Protocol;

namespace CProto
{
//消息信息
public class MessageInfo
{
	//唯一ID
	public int m_dwID;
	//客户端不处理，发出时由服务器自动生成
	public short m_sIgnore;
	//消息类型，参考MessageType.xml
	public short m_sType;
	//发送方角色ID、战报记录ID
	public int m_dwPara1;
	//扩展
	public int m_dwPara2;
	//失效时间0不失效，否则为UTC秒
	public int m_dwDeadline;
	public short m_szContent_arraylen;												//m_szContent数组长度
    public byte[] m_szContent;
	
	public MessageInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt(m_dwID);
        // m_sIgnore is still packed and unpacked in its slot, so removing it would shift every
        // later field on the wire.
        buff.PackShort(m_sIgnore);
        buff.PackShort(m_sType);
        buff.PackInt(m_dwPara1);
        buff.PackInt(m_dwPara2);
        buff.PackInt(m_dwDeadline);
        // The content length is sent as its own field ahead of the bytes, and it must match
        // m_szContent.
        buff.PackShort(m_szContent_arraylen);
        buff.PackByteArray(ref m_szContent);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwID = buff.UnPackInt();
		m_sIgnore = buff.UnPackShort();
		m_sType = buff.UnPackShort();
		m_dwPara1 = buff.UnPackInt();
		m_dwPara2 = buff.UnPackInt();
		m_dwDeadline = buff.UnPackInt();
		m_szContent_arraylen = buff.UnPackShort();
		m_szContent = new byte[m_szContent_arraylen];
        m_szContent = buff.UnPackByteArray( m_szContent_arraylen);
        int size = buff.GetSize();

        return size;
    }
}
//离线背包物品信息
public class OfflineBag
{
	//象牙COIN,绑定元宝BIND_MONEY,元宝_MONEY,唤仙令10000,强化石10001
	public int m_dwItemID;
	//数量
	public int m_dwNum;
	
	public OfflineBag()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // Only two ints, with no length prefix or nested record, so an entry has no
        // variable-length parts of its own.
        buff.PackInt(m_dwItemID);
        buff.PackInt(m_dwNum);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_dwItemID = buff.UnPackInt();
		m_dwNum = buff.UnPackInt();
        int size = buff.GetSize();

        return size;
    }
}
//离线背包详细信息
public class OfflineBagPkg
{
	//消息ID，由服务器自动生成
	public int m_dwMessageID;
	//消息描述
	public short m_dwDesc_arraylen;												//m_dwDesc数组长度
    public byte[] m_dwDesc;
	//奖励物品
	public short m_OfflineBag_arraylen;												//m_OfflineBag数组长度
    public OfflineBag[] m_OfflineBag;  
	
	public OfflineBagPkg()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        buff.PackInt(m_dwMessageID);
        buff.PackShort(m_dwDesc_arraylen);
        buff.PackByteArray(ref m_dwDesc);
        // Entries follow their count directly. Each is encoded at the current position with
        // leftSize set to the room remaining since startIndex, and the size it reports moves this
        // packer on. The loop runs on the count field, so m_OfflineBag needs at least that many
        // entries.
        buff.PackShort(m_OfflineBag_arraylen);
        for (int i=0; i<m_OfflineBag_arraylen; ++i)
        {
            OfflineBag value = (OfflineBag)m_OfflineBag[i];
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

		m_dwMessageID = buff.UnPackInt();
		m_dwDesc_arraylen = buff.UnPackShort();
		m_dwDesc = new byte[m_dwDesc_arraylen];
        m_dwDesc = buff.UnPackByteArray( m_dwDesc_arraylen);
		// A count of zero yields an empty array rather than null. Each entry decodes from the
		// current position up to tailIndex.
		m_OfflineBag_arraylen = buff.UnPackShort();
		m_OfflineBag = new OfflineBag[m_OfflineBag_arraylen];
		for ( int i=0; i<m_OfflineBag_arraylen; ++i)
        {
            int curPos = buff.GetCurrentPosition();
            OfflineBag value = new OfflineBag();
            int movedLen = value.Decode( ref buffer, curPos, tailIndex);
            buff.SetPointOffset( movedLen);
            m_OfflineBag[i] = value;
        }
        int size = buff.GetSize();

        return size;
    }
}
}
