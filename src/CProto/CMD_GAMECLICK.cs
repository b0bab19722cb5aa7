/*
 * Defines tower and rob-list messages that use the same scheme as the buddy messages: the body is
 * packed by Protocol.TPackBuffer starting 7 bytes past startIndex, Len is set to body size plus 7,
 * and the 7-byte header is encoded or decoded at index 0 after the body. Most classes carry a few
 * ints, and role ids held as uint are cast to int for packing and cast back on decode.
 * CMD_TOWER_RANKSC is the one structured message: a short count, that many TowerRank entries, one
 * more TowerRank for the caller's own entry and a closing int. Each TowerRank reports its own
 * encoded or decoded length so the outer cursor can skip past it.
 */
namespace CProto
{
	//CMD_TOWER_INFOCS
	public class CMD_TOWER_INFOCS  :  ProtocolHead
	{
		/// <summary>
		/// Sent through an unchecked int cast, so 4294967295 crosses as -1 and decodes back to
		/// 4294967295.
		/// </summary>
		public uint m_dwRoleID;
		
		public CMD_TOWER_INFOCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			// buffersize is handed back as the full message size including the header, while
			// Decode returns the body size alone.
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	};
	
	//CMD_TOWER_INFOSC
	public class CMD_TOWER_INFOSC  :  ProtocolHead
	{
		/// <summary>
		/// Ten signed ints are packed in declaration order with no casts; if PackInt writes 4 bytes
		/// each, the body is 40 bytes and Len is 47.
		/// </summary>
		public int m_dwCurrentTower;
		public int m_dwMonsterGroupId;
		public int m_dwRevivalLeft;
		public int m_dwMyRecord;
		public int m_dwReword;
		public int m_dwRoleStat;
		public int m_dwGemAward;
		public int m_dwPassAward;
		public int m_dwResetCnt;
		public int m_dwItemResetCnt;
		
		public CMD_TOWER_INFOSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwCurrentTower);
			pbuf.PackInt(m_dwMonsterGroupId);
			pbuf.PackInt(m_dwRevivalLeft);
			pbuf.PackInt(m_dwMyRecord);
			pbuf.PackInt(m_dwReword);
			pbuf.PackInt(m_dwRoleStat);
			pbuf.PackInt(m_dwGemAward);
			pbuf.PackInt(m_dwPassAward);
			pbuf.PackInt(m_dwResetCnt);
			pbuf.PackInt(m_dwItemResetCnt);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			// Read order mirrors Encode exactly; swapping any two reads would put values into the
			// wrong fields without any error.
			m_dwCurrentTower = pbuf.UnPackInt();
			m_dwMonsterGroupId = pbuf.UnPackInt();
			m_dwRevivalLeft = pbuf.UnPackInt();
			m_dwMyRecord = pbuf.UnPackInt();
			m_dwReword = pbuf.UnPackInt();
			m_dwRoleStat = pbuf.UnPackInt();
			m_dwGemAward = pbuf.UnPackInt();
			m_dwPassAward = pbuf.UnPackInt();
			m_dwResetCnt = pbuf.UnPackInt();
			m_dwItemResetCnt = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	};

	//CMD_TOWER_RESETCS
	public class CMD_TOWER_RESETCS  :  ProtocolHead
	{
		public uint m_dwRoleID;
		
		public CMD_TOWER_RESETCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}

	//CMD_TOWER_FIGHTCS
	public class CMD_TOWER_FIGHTCS  :  ProtocolHead
	{
		/// <summary>
		/// The request packs the tower and the monster group as two signed ints, in that order.
		/// </summary>
		public int m_dwCurrentTower;
		public int m_dwMonsterGroupId;
		
		public CMD_TOWER_FIGHTCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwCurrentTower);
			pbuf.PackInt(m_dwMonsterGroupId);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwCurrentTower = pbuf.UnPackInt();
			m_dwMonsterGroupId = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}

	//CMD_TOWER_FIGHTSC
	public class CMD_TOWER_FIGHTSC  :  ProtocolHead
	{
		/// <summary>
		/// The reply body is two signed ints; neither side checks their range.
		/// </summary>
		public int m_dwResult;
		public int m_dwEvaluate;
		
		public CMD_TOWER_FIGHTSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwResult);
			pbuf.PackInt(m_dwEvaluate);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwResult = pbuf.UnPackInt();
			m_dwEvaluate = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_TOWER_AUTOCS
	public class CMD_TOWER_AUTOCS  :  ProtocolHead
	{
		/// <summary>
		/// The body is a single int, so Len is 7 plus whatever PackInt writes.
		/// </summary>
		public int m_dwCurrentTower;
		
		public CMD_TOWER_AUTOCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwCurrentTower);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwCurrentTower = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_TOWER_REVIVALCS
	public class CMD_TOWER_REVIVALCS  :  ProtocolHead
	{
		public uint m_dwRoleID;
		
		public CMD_TOWER_REVIVALCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_TOWER_AWARDCS
	public class CMD_TOWER_AWARDCS  :  ProtocolHead
	{
		/// <summary>
		/// Type comes before tower on the wire, and Decode reads them in the same order.
		/// </summary>
		public int m_dwType;
		public int m_dwTower;
		
		public CMD_TOWER_AWARDCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwType);
			pbuf.PackInt(m_dwTower);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwType = pbuf.UnPackInt();
			m_dwTower = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_TOWER_AWARDSC
	public class CMD_TOWER_AWARDSC  :  ProtocolHead
	{
		/// <summary>
		/// The reply body is a single signed int with no range check.
		/// </summary>
		public int m_dwResult;
		
		public CMD_TOWER_AWARDSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt(m_dwResult);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwResult = pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}

	//CMD_TOWER_RANKCS
	public class CMD_TOWER_RANKCS  :  ProtocolHead
	{
		/// <summary>
		/// Sent through an unchecked int cast and restored by the uint cast in Decode.
		/// </summary>
		public uint m_dwRoleID;
		
		public CMD_TOWER_RANKCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_TOWER_RANKSC
	public class CMD_TOWER_RANKSC  :  ProtocolHead
	{
		/// <summary>
		/// This count is written first and drives both loops instead of m_stTopRankInfo.Length, so
		/// when encoding the array needs at least this many non-null entries.
		/// </summary>
		public short m_stTopRankInfo_arraylen;
		public TowerRank[] m_stTopRankInfo;

		public TowerRank m_stSelfInfo;
		public int m_stSelfRank;
		
		public CMD_TOWER_RANKSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackShort(m_stTopRankInfo_arraylen);
			for(int i=0; i<m_stTopRankInfo_arraylen; ++i)
			{
				// A null entry makes the Encode call below throw NullReferenceException.
				TowerRank topRank = m_stTopRankInfo[i];
				int temppos = pbuf.GetCurrentPosition();
				// packlen starts as the capacity left after the cursor; it is passed by ref, and
				// whatever TowerRank leaves in it is used as the number of bytes to skip.
				int packlen = buffersize - temppos;
				topRank.Encode(ref buffer, ref packlen, temppos);
				// The next entry's start position is read back from the cursor, so it depends on
				// this advance.
				pbuf.SetPointOffset(packlen);
			}
			
			int templpos = pbuf.GetCurrentPosition();
			int lpacklen = buffersize - templpos;
			// m_stSelfInfo must be non-null; it is always encoded, even when the top list is
			// empty.
			m_stSelfInfo.Encode(ref buffer, ref lpacklen, templpos);
			pbuf.SetPointOffset(lpacklen);
			
			// The rank int follows the variable part, so its offset depends on the count and on
			// every TowerRank's length.
			pbuf.PackInt(m_stSelfRank);
			
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_stTopRankInfo_arraylen = pbuf.UnPackShort();
			// A negative count read from the buffer throws OverflowException here; a count of 0
			// gives an empty array and goes straight on to the self entry.
			m_stTopRankInfo = new TowerRank[m_stTopRankInfo_arraylen];
			for(int i=0; i<m_stTopRankInfo_arraylen; ++i)
			{
				int temppos = pbuf.GetCurrentPosition();
				TowerRank topRank = new TowerRank();
				// Each entry is decoded from the current cursor up to tailIndex, and its returned
				// length moves the cursor to the start of the next entry.
				int unpacklen = topRank.Decode(ref buffer, temppos, tailIndex);
				pbuf.SetPointOffset(unpacklen);
				m_stTopRankInfo[i] = topRank;
			}
			
			// A new TowerRank is created on every decode, replacing any earlier instance.
			m_stSelfInfo = new TowerRank();
			int templpos = pbuf.GetCurrentPosition();
			int lunpacklen = m_stSelfInfo.Decode(ref buffer, templpos, tailIndex);
			pbuf.SetPointOffset(lunpacklen);
			
			// This read is correct only after the cursor has passed every TowerRank, including the
			// self entry.
			m_stSelfRank = pbuf.UnPackInt();
			
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}	
	
	//CMD_ROB_REFRESH_LISTCS
	public class CMD_ROB_REFRESH_LISTCS  :  ProtocolHead
	{
		/// <summary>
		/// Both uints are sent as ints in the order role id, then gem type, and restored with uint
		/// casts in Decode.
		/// </summary>
		public uint m_dwRoleID;
		public uint m_dwGemType;
		
		public CMD_ROB_REFRESH_LISTCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwRoleID);
			pbuf.PackInt((int)m_dwGemType);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwRoleID = (uint)pbuf.UnPackInt();
			m_dwGemType = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}	
}
