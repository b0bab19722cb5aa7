/*
 * Builds the quest messages out of the payload records. QuestTarget writes a type byte and then
 * only the payload that type selects; QuestAward writes four counters and a counted list of Item
 * records; SimpleQuestInfo nests one target and one award between its own scalar fields. Each
 * nested record is written in place at the outer buffer's current position, and the size it
 * reports moves the outer cursor past it. Decoding walks the same path, so each nested Decode must
 * return exactly the number of bytes its Encode wrote.
 */
using Protocol;

namespace CProto
{
	/// <summary>
	/// Tagged union of quest goals: only the member that matches bTargetType is encoded or decoded,
	/// and the others are ignored.
	/// </summary>
	public class QuestTarget
	{
		public byte bTargetType;	//	目标类型 0、杀怪   1、使用物品   2、到某地图某节点    
		public KillMonster killMonster;
		public UseItem useItem;
		public GotoMap gotoMap;
		public TalkNPC talktoNPC;
		public HireServant hireServant;
		public stExamination examination;
		public stRank rank;
		public ExchangeItem exchangeItem;

		public QuestTarget()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackByte( bTargetType);
			// Each branch follows the same four steps: read the current position, compute the
			// space left from the caller's size, let the payload encode there, then advance by the
			// size it reports. With buffersize 50, startIndex 20 and the cursor at 21, the payload
			// is offered 49 bytes. The member for the chosen type must be set, or the call throws.
			if(bTargetType == 0)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                killMonster.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 1)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                useItem.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 2)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                gotoMap.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 3)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                talktoNPC.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 4)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                hireServant.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			// Type 5 has no branch, and neither does any value above 8; for those, only the type
			// byte is written.
			if(bTargetType == 6)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                examination.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 7)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                rank.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			if(bTargetType == 8)
			{
				int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                exchangeItem.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}	
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			bTargetType = ( byte)_TmpUnpackBuf.UnPackByte() ;
			// Only the member the type selects is allocated, and the other members keep whatever
			// they held before, so on a fresh object they stay null.
			if(bTargetType == 0)
			{
				killMonster = new KillMonster(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = killMonster.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 1)
			{
				useItem = new UseItem(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = useItem.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 2)
			{
				gotoMap = new GotoMap(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = gotoMap.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 3)
			{
				talktoNPC = new TalkNPC(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = talktoNPC.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 4)
			{
				hireServant = new HireServant(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = hireServant.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 6)
			{
				examination = new stExamination(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = examination.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 7)
			{
				rank = new stRank(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = rank.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			if(bTargetType == 8)
			{
				exchangeItem = new ExchangeItem(); 
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				int iOffset = exchangeItem.Decode(ref buffer, _var_pos_offset, tailIndex );
				_TmpUnpackBuf.SetPointOffset(iOffset);
			}
			// For an unhandled type such as 5, the size covers just the type byte, which matches
			// what Encode wrote.
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Rewards for finishing a quest: four uint counters followed by a counted list of Item
	/// records.
	/// </summary>
	public class QuestAward
	{
		public uint m_experience;	//	任务完成可奖励的经验	
		public uint m_money;	//	任务完成可奖励的银币数量	
		public uint m_contribution;	//	任务完成可奖励的帮会贡献度	
		public uint m_reputation;
		public short m_AwardItem_arraylen;
		public Item[] m_AwardItem;	//	array size[8]任务完成可奖励的物品信息    

		public QuestAward()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_experience);
			_TmpPackBuf.PackInt( (int)m_money);
			_TmpPackBuf.PackInt( (int)m_contribution);
			_TmpPackBuf.PackInt( (int)m_reputation);
			// The loop count comes from m_AwardItem_arraylen rather than from the array, so
			// m_AwardItem must hold at least that many non-null entries.
			_TmpPackBuf.PackShort( m_AwardItem_arraylen);
			for(int m_AwardItem_arrayindex = 0; m_AwardItem_arrayindex < m_AwardItem_arraylen; ++m_AwardItem_arrayindex)
			{
				Item var_obj =  m_AwardItem[m_AwardItem_arrayindex];
                int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
                int remain = buffersize - (_var_pos_offset - startIndex);
                var_obj.Encode(ref buffer, ref remain, _var_pos_offset);
                _TmpPackBuf.SetPointOffset(remain);
			}
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_experience = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_money = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_contribution = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_reputation = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_AwardItem_arraylen = ( short)_TmpUnpackBuf.UnPackShort() ;
			// m_AwardItem is always replaced with a new array of the length just read, and its
			// entries are decoded in sequence.
			m_AwardItem= new Item[m_AwardItem_arraylen] ;
			for(int m_AwardItem_arrayindex = 0; m_AwardItem_arrayindex < m_AwardItem_arraylen; ++m_AwardItem_arrayindex)
			{
				int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
				Item var_obj = new Item() ;
				int iOffset = var_obj.Decode(ref buffer, _var_pos_offset, tailIndex );
                _TmpUnpackBuf.SetPointOffset(iOffset);
				m_AwardItem[m_AwardItem_arrayindex] = var_obj;
			}
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Turn-in reward: an award id followed by m_uiGlod, sent as two ints.
	/// </summary>
	public class SQuestFinishAward
	{
		public uint m_uiAwardID;	//	交任务给予的奖励物品ID	
		public uint m_uiGlod;	//	交任务给予的礼券数量	

		public SQuestFinishAward()
		{
		}

		public void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_uiAwardID);
			_TmpPackBuf.PackInt( (int)m_uiGlod);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_uiAwardID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_uiGlod = ( uint)_TmpUnpackBuf.UnPackInt() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}

namespace CProto
{
	/// <summary>
	/// Summary of one quest: the id and status byte, then the nested target and award, then a
	/// completion count and a short.
	/// </summary>
	public class SimpleQuestInfo
	{
		public uint m_dwQuestID;	//	任务id	
		public byte m_bQuestStatus;	//	任务完成状态	
		public QuestTarget m_QuestTarget;	//	任务目标	
		public QuestAward m_QuestAward;	//	任务奖励信息	
		public uint m_accomplishCount;	//	在环任务中完成数目  
		public ushort m_star;

		public SimpleQuestInfo()
		{
		}

		public void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			_TmpPackBuf.PackInt( (int)m_dwQuestID);
			_TmpPackBuf.PackByte( m_bQuestStatus);
			// The target has no length prefix, and its size is known only from what its Encode
			// reports, so the award starts wherever that leaves the cursor.
			int _var_pos_offset = _TmpPackBuf.GetCurrentPosition();
            int remain = buffersize - (_var_pos_offset - startIndex);
            m_QuestTarget.Encode(ref buffer, ref remain, _var_pos_offset);
            _TmpPackBuf.SetPointOffset(remain);
			_var_pos_offset = _TmpPackBuf.GetCurrentPosition();
		    // remain is recomputed after the target so that the award is offered only the space
		    // still free. If the record starts at 10 with 100 bytes and the target ends at
		    // position 24, the award gets 100 - 14 = 86.
		    remain = buffersize - (_var_pos_offset - startIndex);
            m_QuestAward.Encode(ref buffer, ref remain, _var_pos_offset);
            _TmpPackBuf.SetPointOffset(remain);
			_TmpPackBuf.PackInt( (int)m_accomplishCount);
			// m_star goes out as a short, so 65535 is written as -1 and read back as 65535.
			_TmpPackBuf.PackShort( (short)m_star);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwQuestID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_bQuestStatus = ( byte)_TmpUnpackBuf.UnPackByte() ;
			// New target and award objects are created on every decode, so no payload member from
			// an earlier decode survives.
			m_QuestTarget = new QuestTarget(); 
			int _var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
			int iOffset = m_QuestTarget.Decode(ref buffer, _var_pos_offset, tailIndex );
			_TmpUnpackBuf.SetPointOffset(iOffset);
			m_QuestAward = new QuestAward(); 
			_var_pos_offset = _TmpUnpackBuf.GetCurrentPosition();
			iOffset = m_QuestAward.Decode(ref buffer, _var_pos_offset, tailIndex );
			_TmpUnpackBuf.SetPointOffset(iOffset);
			// These two scalars are reached only after both nested records have been walked, so a
			// wrong size from either nested record shifts where they are read.
			m_accomplishCount = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_star = ( ushort)_TmpUnpackBuf.UnPackShort() ;
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
