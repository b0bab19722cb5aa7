/*
 * Defines the small payload records a quest target can carry, each a fixed list of unsigned
 * numbers written through TPackBuffer and read back through TUnpackBuffer. Every Encode stores the
 * bytes it used in buffersize, and every Decode returns the bytes it consumed, which lets an
 * enclosing record place these payloads inline and step past them. Unsigned fields go out as
 * signed ints or shorts and come back as unsigned by reinterpreting the bits in C#'s default
 * unchecked context.
 */
using Protocol;

namespace CProto
{
	/// <summary>
	/// Payload for target type 0 in QuestTarget: a monster BaseID and then a kill count, written as
	/// two ints in that order.
	/// </summary>
	public class KillMonster
	{
		public uint m_dwBaseID;	//	目标怪物的BaseID    
		public uint m_dwCount;	//	需要杀死的目标怪物的数量    

		public KillMonster()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			// A BaseID above int.MaxValue, such as 3000000000, is written as -1294967296 and read
			// back as 3000000000 by the uint cast in Decode.
			_TmpPackBuf.PackInt( (int)m_dwBaseID);
			_TmpPackBuf.PackInt( (int)m_dwCount);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwBaseID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwCount = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 1, with the same layout as KillMonster: an item BaseID then a count.
	/// </summary>
	public class UseItem
	{
		public uint m_dwBaseID;	//	目标物品的BaseID   
		public uint m_dwCount;	//	需要使用的目标物品的数量    

		public UseItem()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_dwBaseID);
			_TmpPackBuf.PackInt( (int)m_dwCount);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwBaseID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwCount = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 2: a map id followed by a node number.
	/// </summary>
	public class GotoMap
	{
		public uint m_dwMapID;	//	目标地图的id    
		public uint m_dwNode;	//	目标节点编号，如果为-1的话，则设置为NPC脚本中对应的节点编号，以地图中出现次序为准    

		public GotoMap()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_dwMapID);
			// A node of -1, as the field note describes, is held in the uint as 4294967295 and
			// goes out as the int -1, so the round trip keeps it.
			_TmpPackBuf.PackInt( (int)m_dwNode);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwMapID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwNode = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 3: the room id is packed before the NPC id, and Decode must read
	/// them in that same order.
	/// </summary>
	public class TalkNPC
	{
		public uint m_dwRoomID;	//	目标NPC所在的地图id    
		public uint m_dwNPCID;	//	目标NPC的id    

		public TalkNPC()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_dwRoomID);
			_TmpPackBuf.PackInt( (int)m_dwNPCID);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwRoomID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwNPCID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 6: a single grade sent as one int.
	/// </summary>
	public class stExamination
	{
		public uint m_VerifyGrade;	//	需要提升到的等级    

		public stExamination()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_VerifyGrade);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_VerifyGrade = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 7: a single rank value sent as one int.
	/// </summary>
	public class stRank
	{
		public uint m_RankGrade;	//	需要达到的军衔   

		public stRank()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_RankGrade);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_RankGrade = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 4; unlike the other payloads, its only field goes out as a short.
	/// </summary>
	public class HireServant
	{
		public ushort m_RoleBaseID;	//	需要雇佣的侍从的BaseID    

		public HireServant()
		{
		}

		public void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			// A BaseID of 65535 is written as the short -1 and restored to 65535 by the ushort
			// cast in Decode.
			_TmpPackBuf.PackShort( (short)m_RoleBaseID);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_RoleBaseID = ( ushort)_TmpUnpackBuf.UnPackShort() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Payload for target type 8, with the same two-int layout as UseItem.
	/// </summary>
	public class ExchangeItem
	{
		public uint m_dwBaseID;	//	目标物品的BaseID   
		public uint m_dwCount;	//	需要使用的目标物品的数量    

		public ExchangeItem()
		{
		}

		public void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_dwBaseID);
			_TmpPackBuf.PackInt( (int)m_dwCount);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwBaseID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwCount = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
