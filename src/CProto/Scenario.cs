/*
 * Defines three wire records for activities, reward recovery and exam entries. Each Encode packs
 * numeric fields in declaration order, and each Decode reads them back in that order. None has
 * strings or nested lists, so the sequence of values never depends on the data.
 */
using Protocol;

namespace CProto
{
//活动
public class ActivityInfo
{
	//id
	public uint m_BaseID;
	//开启时间
	public uint m_dwStartTime;
	//结束时间
	public uint m_dwEndTime;
	//开启状态
	public byte m_cOpen;
	//是否全天开启
	public byte m_cAllDay;
	//开启状态
	public byte m_cStart;
	//剩余时间
	public uint m_dwCountDown;
	//boss血量
	public uint m_dwBlossHP;
	
	public ActivityInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // Every uint field is cast to int for packing. For example, an end time of 4000000000 goes
        // out as -294967296 and comes back unchanged through the uint cast in Decode.
        buff.PackInt((int)m_BaseID);
        buff.PackInt((int)m_dwStartTime);
        buff.PackInt((int)m_dwEndTime);
        // The three status bytes sit between the time fields and the countdown, so inserting a
        // field here would shift where the reader finds the countdown and HP.
        buff.PackByte(m_cOpen);
        buff.PackByte(m_cAllDay);
        buff.PackByte(m_cStart);
        buff.PackInt((int)m_dwCountDown);
        buff.PackInt((int)m_dwBlossHP);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_BaseID = (uint)buff.UnPackInt();
		m_dwStartTime = (uint)buff.UnPackInt();
		m_dwEndTime = (uint)buff.UnPackInt();
		m_cOpen = buff.UnPackByte();
		m_cAllDay = buff.UnPackByte();
		m_cStart = buff.UnPackByte();
		m_dwCountDown = (uint)buff.UnPackInt();
		m_dwBlossHP = (uint)buff.UnPackInt();
        int size = buff.GetSize();

        return size;
    }
}
//活动
public class ActivityRewardRecoveryInfo
{
	//活动ID
	public uint m_BaseID;
	//开始时间
	public uint m_dwStartTime;
	//截至时间
	public uint m_dwEndTime;
	//状态开启
	public byte m_cState;
	//是否领取奖励
	public byte m_cHasGot;
	
	public ActivityRewardRecoveryInfo()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // Starts with the same ID and time fields as ActivityInfo but is followed by only two
        // bytes, so the two records are not interchangeable on the wire.
        buff.PackInt((int)m_BaseID);
        buff.PackInt((int)m_dwStartTime);
        buff.PackInt((int)m_dwEndTime);
        buff.PackByte(m_cState);
        buff.PackByte(m_cHasGot);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_BaseID = (uint)buff.UnPackInt();
		m_dwStartTime = (uint)buff.UnPackInt();
		m_dwEndTime = (uint)buff.UnPackInt();
		m_cState = buff.UnPackByte();
		m_cHasGot = buff.UnPackByte();
        int size = buff.GetSize();

        return size;
    }
}
//每个题目配置
public class ArmyRankExamItem
{
	public uint m_nResultItem;
	public uint m_nNeedCount;
	public uint m_nCurrentCount;
	public uint m_nColor;
	public uint m_nLevel;
	
	public ArmyRankExamItem()
	{
	}
	
    public void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
    {
        TPackBuffer buff = new TPackBuffer(ref buffer, (int)buffersize, startIndex);
        
        // Five uint values, each cast to int and written in declaration order; Decode must read
        // them in this same order.
        buff.PackInt((int)m_nResultItem);
        buff.PackInt((int)m_nNeedCount);
        buff.PackInt((int)m_nCurrentCount);
        buff.PackInt((int)m_nColor);
        buff.PackInt((int)m_nLevel);
        buffersize = buff.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
        TUnpackBuffer buff = new TUnpackBuffer(ref buffer, startIndex, tailIndex);

		m_nResultItem = (uint)buff.UnPackInt();
		m_nNeedCount = (uint)buff.UnPackInt();
		m_nCurrentCount = (uint)buff.UnPackInt();
		m_nColor = (uint)buff.UnPackInt();
		m_nLevel = (uint)buff.UnPackInt();
        int size = buff.GetSize();

        return size;
    }
}
}
