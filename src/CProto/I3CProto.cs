/*
 * Defines binary protocol records. Each class has an Encode that writes its fields into a shared
 * byte array and a Decode that reads them back in the same order. Both directions go through
 * Protocol.TPackBuffer and Protocol.TUnpackBuffer, and the size each reports through GetSize is
 * handed back so a caller can step past the record. Composite records such as RobData,
 * RobRoleData, GangMaps and StatueInfo nest their children: the child encodes or decodes at the
 * parent's current cursor, and the parent then advances that cursor by the child's reported size.
 * The three CMD_ classes derive from ProtocolHead and reserve seven positions at the front of the
 * buffer for its header. They set Len from the body size before base.Encode or base.Decode handles
 * those positions.
 */
using System.Net.Sockets;

namespace CProto
{
	public class FriendNearby
	{
		public uint m_dwBaseID;
		public short m_szName_arraylen;
		public byte[] m_szName;
		public short m_szArmyGroup_arraylen;
		public byte[] m_szArmyGroup;
		public uint m_nLevel;
		public byte m_cJob;
		public uint m_dwRank;
		
		
		public FriendNearby()
			{}
		
		/// <summary>
		/// Writes the fields from startIndex in declaration order. On entry buffersize is the size
		/// handed to the packer; on return it holds what GetSize reports, which callers add to
		/// their own cursor. Each name-like field goes out as a short length followed by its bytes,
		/// so m_szName_arraylen must agree with m_szName, because Decode reads back exactly that
		/// many bytes.
		/// </summary>
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			// Unsigned fields are cast to int, and in the default unchecked context the bits carry
			// over unchanged, so 4294967295 goes out as -1 and the (uint) cast in Decode restores
			// it.
			pack.PackInt((int)m_dwBaseID);
			pack.PackShort(m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			pack.PackShort(m_szArmyGroup_arraylen);
			pack.PackByteArray(ref m_szArmyGroup);
			pack.PackInt((int)m_nLevel);
			pack.PackByte(m_cJob);
			pack.PackInt((int)m_dwRank);
			buffersize = pack.GetSize();
		}
		
		/// <summary>
		/// Reads the fields in exactly the order Encode wrote them, starting at startIndex and
		/// bounded by tailIndex. Returns the size GetSize reports so a containing record can move
		/// its cursor past this one. Any change to field order or width here must be mirrored in
		/// Encode.
		/// </summary>
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwBaseID = (uint)unpack.UnPackInt();
			m_szName_arraylen = unpack.UnPackShort();
			// If the length prefix decodes as negative, for example a value above 32767 on the
			// wire, this allocation throws before any bytes are taken.
			m_szName = new byte[m_szName_arraylen];
			m_szName = unpack.UnPackByteArray(m_szName_arraylen);
			m_szArmyGroup_arraylen = unpack.UnPackShort();
			m_szArmyGroup = new byte[m_szArmyGroup_arraylen];
			m_szArmyGroup = unpack.UnPackByteArray(m_szArmyGroup_arraylen);
			m_nLevel = (uint)unpack.UnPackInt();
			m_cJob = unpack.UnPackByte();
			m_dwRank = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class



	/// <summary>
	/// Three fields with no length prefix, so unlike the name-carrying records, Decode allocates
	/// nothing for it.
	/// </summary>
	public class NewReward
	{
		public byte m_bType;
		public uint m_nID;
		public uint m_nVal;
		
		
		public NewReward()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackByte(m_bType);
			pack.PackInt((int)m_nID);
			pack.PackInt((int)m_nVal);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_bType = unpack.UnPackByte();
			m_nID = (uint)unpack.UnPackInt();
			m_nVal = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class



	/// <summary>
	/// Opens with a length-prefixed name instead of a fixed field, so the position of every later
	/// field depends on m_szName_arraylen.
	/// </summary>
	public class RobRole
	{
		public short m_szName_arraylen;
		public byte[] m_szName;
		public ushort m_baseID;
		public byte m_bLevel;
		public uint m_RoleID;
		public uint m_dwCombat;
		public uint m_dwArmyRank;
		public uint m_nSuRate;
		public ushort m_bFakePlayer;
		
		
		public RobRole()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackShort(m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			// The ushort fields travel in short slots: 65535 is written as -1, and the (ushort)
			// cast in Decode turns it back into 65535.
			pack.PackShort((short)m_baseID);
			pack.PackByte(m_bLevel);
			pack.PackInt((int)m_RoleID);
			pack.PackInt((int)m_dwCombat);
			pack.PackInt((int)m_dwArmyRank);
			pack.PackInt((int)m_nSuRate);
			pack.PackShort((short)m_bFakePlayer);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_szName_arraylen = unpack.UnPackShort();
			m_szName = new byte[m_szName_arraylen];
			m_szName = unpack.UnPackByteArray(m_szName_arraylen);
			m_baseID = (ushort)unpack.UnPackShort();
			m_bLevel = unpack.UnPackByte();
			m_RoleID = (uint)unpack.UnPackInt();
			m_dwCombat = (uint)unpack.UnPackInt();
			m_dwArmyRank = (uint)unpack.UnPackInt();
			m_nSuRate = (uint)unpack.UnPackInt();
			m_bFakePlayer = (ushort)unpack.UnPackShort();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class


	/// <summary>
	/// Pairs one RobRole with a short-counted list of uint values. m_stRoleInfo must be assigned
	/// before Encode, because the constructor leaves it null and Encode calls it directly.
	/// </summary>
	public class RobRoleData
	{
		public RobRole m_stRoleInfo;
		public short m_nGemList_arraylen;
		public uint[] m_nGemList;
		
		
		public RobRoleData()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			//对结构体进行pack
			int curpos = pack.GetCurrentPosition();
			// The child writes straight into the same buffer at curpos and is offered the capacity
			// this record has not yet used. It then overwrites subsize with the size it actually
			// wrote.
			int subsize = buffersize - (curpos - startIndex);
			m_stRoleInfo.Encode(ref buffer,ref subsize, curpos);
			// This packer did not write the child's bytes itself, so SetPointOffset advances it by
			// the child's reported size. The gem count then lands after the role data instead of
			// on top of it.
			pack.SetPointOffset(subsize);
			pack.PackShort(m_nGemList_arraylen);
			// m_nGemList must hold at least m_nGemList_arraylen elements or the indexing throws;
			// elements beyond the count are not sent.
			for(int i=0; i < m_nGemList_arraylen; i++)
			{
				pack.PackInt((int)m_nGemList[i]);
			}
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			// A fresh RobRole is built on each decode, so nothing from an earlier decode carries
			// over into m_stRoleInfo.
			m_stRoleInfo = new CProto.RobRole();
			//对结构体进行unpack
			int curpos = unpack.GetCurrentPosition();
			// The child decodes from the parent's current position up to the same tailIndex and
			// returns how far it read. SetPointOffset then moves the parent past those bytes so
			// the gem count is read right after the role.
			int subsize = m_stRoleInfo.Decode(ref buffer,curpos, tailIndex);
			unpack.SetPointOffset(subsize);
			m_nGemList_arraylen = unpack.UnPackShort();
			m_nGemList = new uint[m_nGemList_arraylen];
			for(int i=0; i < m_nGemList_arraylen; i++)
			{
				m_nGemList[i] = (uint)unpack.UnPackInt();
			}
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// A short-counted list of RobRoleData entries laid back to back, each encoded in place at the
	/// running cursor.
	/// </summary>
	public class RobData
	{
		public short m_stData_arraylen;
		public RobRoleData[] m_stData;
		
		
		public RobData()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackShort(m_stData_arraylen);
			for(int i=0; i < m_stData_arraylen; i++)
			{
				// Each element up to m_stData_arraylen must be non-null, because its Encode is
				// called directly.
				RobRoleData stData_i = m_stData[i];
				int curpos = pack.GetCurrentPosition();
				// Remaining capacity is the caller's buffersize minus what this record has written
				// since startIndex. With buffersize 500, startIndex 20 and the cursor at 60, the
				// entry is offered 500 - 40 = 460 and reports back the size it used.
				int subsize = buffersize - (curpos - startIndex);
				stData_i.Encode(ref buffer,ref subsize, curpos);
				pack.SetPointOffset(subsize);
			}
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_stData_arraylen = unpack.UnPackShort();
			// Entries are decoded one after another because each one's length depends on its name
			// and gem count. The next entry starts where the previous one reported it stopped.
			m_stData = new CProto.RobRoleData[m_stData_arraylen];
			for(int i=0; i < m_stData_arraylen; i++)
			{
				int curpos = unpack.GetCurrentPosition();
				CProto.RobRoleData stData_tmp_i = new CProto.RobRoleData();
				int subsize = stData_tmp_i.Decode(ref buffer,curpos, tailIndex);
				unpack.SetPointOffset(subsize);
				m_stData[i] = (CProto.RobRoleData)stData_tmp_i;
			}
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Four uint fields, each carried through an int cast at a fixed place in declaration order.
	/// </summary>
	public class MapData
	{
		public uint m_dwMapID;
		public uint m_dwOwnerGangID;
		public uint m_dwChallengeGangID;
		public uint m_dwBid;
		
		
		public MapData()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt((int)m_dwMapID);
			pack.PackInt((int)m_dwOwnerGangID);
			pack.PackInt((int)m_dwChallengeGangID);
			pack.PackInt((int)m_dwBid);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwMapID = (uint)unpack.UnPackInt();
			m_dwOwnerGangID = (uint)unpack.UnPackInt();
			m_dwChallengeGangID = (uint)unpack.UnPackInt();
			m_dwBid = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Two leading fields followed by a short-counted run of MapData records, nested with the same
	/// cursor-advancing pattern as RobData.
	/// </summary>
	public class GangMaps
	{
		public int m_dwMapStat;
		public uint m_dwStatLastTime;
		public short m_stMaps_arraylen;
		public MapData[] m_stMaps;
		
		
		public GangMaps()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			// m_dwMapStat is already an int, so it is packed without the cast the uint fields
			// need. Decode reads it back with no cast as well.
			pack.PackInt(m_dwMapStat);
			pack.PackInt((int)m_dwStatLastTime);
			pack.PackShort(m_stMaps_arraylen);
			for(int i=0; i < m_stMaps_arraylen; i++)
			{
				MapData stMaps_i = m_stMaps[i];
				int curpos = pack.GetCurrentPosition();
				// Offers this map the capacity left after everything this record has written so
				// far, counted from startIndex.
				int subsize = buffersize - (curpos - startIndex);
				stMaps_i.Encode(ref buffer,ref subsize, curpos);
				pack.SetPointOffset(subsize);
			}
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwMapStat = unpack.UnPackInt();
			m_dwStatLastTime = (uint)unpack.UnPackInt();
			m_stMaps_arraylen = unpack.UnPackShort();
			m_stMaps = new CProto.MapData[m_stMaps_arraylen];
			for(int i=0; i < m_stMaps_arraylen; i++)
			{
				int curpos = unpack.GetCurrentPosition();
				CProto.MapData stMaps_tmp_i = new CProto.MapData();
				// Each MapData decodes at the current cursor and reports its size, which
				// SetPointOffset uses to move the cursor to the next map.
				int subsize = stMaps_tmp_i.Decode(ref buffer,curpos, tailIndex);
				unpack.SetPointOffset(subsize);
				m_stMaps[i] = (CProto.MapData)stMaps_tmp_i;
			}
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Two ints in the same layout as SevenDaysGift, so bytes written by one decode field for field
	/// as the other.
	/// </summary>
	public class FirstChargeGiftItem
	{
		public int m_dwItemID;
		public int m_dwNum;
		
		
		public FirstChargeGiftItem()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt(m_dwItemID);
			pack.PackInt(m_dwNum);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwItemID = unpack.UnPackInt();
			m_dwNum = unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Same two-int layout as FirstChargeGiftItem.
	/// </summary>
	public class SevenDaysGift
	{
		public int m_dwItemID;
		public int m_dwNum;
		
		
		public SevenDaysGift()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt(m_dwItemID);
			pack.PackInt(m_dwNum);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwItemID = unpack.UnPackInt();
			m_dwNum = unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Two ints followed by a length-prefixed byte array. m_aszBuddyDesc_arraylen must match the
	/// array for the same reason as the name fields above.
	/// </summary>
	public class SevenDaysBuddy
	{
		public int m_dwBuddyDay;
		public uint m_dwBuddyBaseID;
		public short m_aszBuddyDesc_arraylen;
		public byte[] m_aszBuddyDesc;
		
		
		public SevenDaysBuddy()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt(m_dwBuddyDay);
			pack.PackInt((int)m_dwBuddyBaseID);
			pack.PackShort(m_aszBuddyDesc_arraylen);
			pack.PackByteArray(ref m_aszBuddyDesc);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwBuddyDay = unpack.UnPackInt();
			m_dwBuddyBaseID = (uint)unpack.UnPackInt();
			m_aszBuddyDesc_arraylen = unpack.UnPackShort();
			m_aszBuddyDesc = new byte[m_aszBuddyDesc_arraylen];
			m_aszBuddyDesc = unpack.UnPackByteArray(m_aszBuddyDesc_arraylen);
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// Holds only a length-prefixed byte array. A zero count allocates an empty array, and
	/// UnPackByteArray is then asked for zero bytes.
	/// </summary>
	public class NPCName
	{
		public short name_arraylen;
		public byte[] name;
		
		
		public NPCName()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackShort(name_arraylen);
			pack.PackByteArray(ref name);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			name_arraylen = unpack.UnPackShort();
			name = new byte[name_arraylen];
			name = unpack.UnPackByteArray(name_arraylen);
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Five uint fields, all cast through int, encoded at fixed positions in declaration order.
	/// </summary>
	public class TreasureItem
	{
		public uint m_dwTreasureType;
		public uint m_dwItemId;
		public uint m_dwIsRare;
		public uint m_dwPresent;
		public uint m_dwShow;
		
		
		public TreasureItem()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt((int)m_dwTreasureType);
			pack.PackInt((int)m_dwItemId);
			pack.PackInt((int)m_dwIsRare);
			pack.PackInt((int)m_dwPresent);
			pack.PackInt((int)m_dwShow);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwTreasureType = (uint)unpack.UnPackInt();
			m_dwItemId = (uint)unpack.UnPackInt();
			m_dwIsRare = (uint)unpack.UnPackInt();
			m_dwPresent = (uint)unpack.UnPackInt();
			m_dwShow = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// Four uint fields written and read in the same fixed order; Decode must keep that order to
	/// stay aligned with Encode.
	/// </summary>
	public class SDailyQuest
	{
		public uint m_uiID;
		public uint m_uiAvailable;
		public uint m_uiCompNums;
		public uint m_uiHasCompNums;
		
		
		public SDailyQuest()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt((int)m_uiID);
			pack.PackInt((int)m_uiAvailable);
			pack.PackInt((int)m_uiCompNums);
			pack.PackInt((int)m_uiHasCompNums);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_uiID = (uint)unpack.UnPackInt();
			m_uiAvailable = (uint)unpack.UnPackInt();
			m_uiCompNums = (uint)unpack.UnPackInt();
			m_uiHasCompNums = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Three uint fields in fixed order, cast through int on the wire as in the other records.
	/// </summary>
	public class SDailyAward
	{
		public uint m_uiID;
		public uint m_uiAwardValue;
		public uint m_uiAcceptFlag;
		
		
		public SDailyAward()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt((int)m_uiID);
			pack.PackInt((int)m_uiAwardValue);
			pack.PackInt((int)m_uiAcceptFlag);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_uiID = (uint)unpack.UnPackInt();
			m_uiAwardValue = (uint)unpack.UnPackInt();
			m_uiAcceptFlag = (uint)unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// An int, two length-prefixed byte arrays, two short-counted uint lists and two trailing ints,
	/// all in this order. Every variable part shifts the position of the two trailing ints.
	/// </summary>
	public class ActivityBoardBlock
	{
		public int m_dwType;
		public short m_szDesc_arraylen;
		public byte[] m_szDesc;
		public short m_szGoal_arraylen;
		public byte[] m_szGoal;
		public short m_rewards_arraylen;
		public uint[] m_rewards;
		public short m_rewardsCount_arraylen;
		public uint[] m_rewardsCount;
		public int m_dwBtnState;
		public int m_dwRewardType;
		
		
		public ActivityBoardBlock()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt(m_dwType);
			pack.PackShort(m_szDesc_arraylen);
			pack.PackByteArray(ref m_szDesc);
			pack.PackShort(m_szGoal_arraylen);
			pack.PackByteArray(ref m_szGoal);
			pack.PackShort(m_rewards_arraylen);
			// m_rewards and m_rewardsCount carry separate counts that nothing here ties together.
			// Each array only has to be at least as long as its own count.
			for(int i=0; i < m_rewards_arraylen; i++)
			{
				pack.PackInt((int)m_rewards[i]);
			}
			pack.PackShort(m_rewardsCount_arraylen);
			for(int j=0; j < m_rewardsCount_arraylen; j++)
			{
				pack.PackInt((int)m_rewardsCount[j]);
			}
			pack.PackInt(m_dwBtnState);
			pack.PackInt(m_dwRewardType);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwType = unpack.UnPackInt();
			m_szDesc_arraylen = unpack.UnPackShort();
			m_szDesc = new byte[m_szDesc_arraylen];
			m_szDesc = unpack.UnPackByteArray(m_szDesc_arraylen);
			m_szGoal_arraylen = unpack.UnPackShort();
			m_szGoal = new byte[m_szGoal_arraylen];
			m_szGoal = unpack.UnPackByteArray(m_szGoal_arraylen);
			m_rewards_arraylen = unpack.UnPackShort();
			m_rewards = new uint[m_rewards_arraylen];
			for(int i=0; i < m_rewards_arraylen; i++)
			{
				m_rewards[i] = (uint)unpack.UnPackInt();
			}
			m_rewardsCount_arraylen = unpack.UnPackShort();
			m_rewardsCount = new uint[m_rewardsCount_arraylen];
			// The second list can only be read after the first is fully consumed, because its
			// count sits after the first list's elements.
			for(int j=0; j < m_rewardsCount_arraylen; j++)
			{
				m_rewardsCount[j] = (uint)unpack.UnPackInt();
			}
			m_dwBtnState = unpack.UnPackInt();
			m_dwRewardType = unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// An id followed by a length-prefixed name; the name length must match its array so the
	/// decoded size is right.
	/// </summary>
	public class ActivityBoardInfo
	{
		public uint m_dwActivityID;
		public short m_szName_arraylen;
		public byte[] m_szName;
		
		
		public ActivityBoardInfo()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt((int)m_dwActivityID);
			pack.PackShort(m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwActivityID = (uint)unpack.UnPackInt();
			m_szName_arraylen = unpack.UnPackShort();
			m_szName = new byte[m_szName_arraylen];
			m_szName = unpack.UnPackByteArray(m_szName_arraylen);
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	
	/// <summary>
	/// Three length-prefixed byte arrays and then one int. A wrong length on any array shifts every
	/// field decoded after it, including m_dwQuality.
	/// </summary>
	public class ChargeGiftItem
	{
		public short m_szDec_arraylen;
		public byte[] m_szDec;
		public short m_szIconName_arraylen;
		public byte[] m_szIconName;
		public short m_szTips_arraylen;
		public byte[] m_szTips;
		public int m_dwQuality;
		
		
		public ChargeGiftItem()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackShort(m_szDec_arraylen);
			pack.PackByteArray(ref m_szDec);
			pack.PackShort(m_szIconName_arraylen);
			pack.PackByteArray(ref m_szIconName);
			pack.PackShort(m_szTips_arraylen);
			pack.PackByteArray(ref m_szTips);
			pack.PackInt(m_dwQuality);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_szDec_arraylen = unpack.UnPackShort();
			m_szDec = new byte[m_szDec_arraylen];
			m_szDec = unpack.UnPackByteArray(m_szDec_arraylen);
			m_szIconName_arraylen = unpack.UnPackShort();
			m_szIconName = new byte[m_szIconName_arraylen];
			m_szIconName = unpack.UnPackByteArray(m_szIconName_arraylen);
			m_szTips_arraylen = unpack.UnPackShort();
			m_szTips = new byte[m_szTips_arraylen];
			m_szTips = unpack.UnPackByteArray(m_szTips_arraylen);
			m_dwQuality = unpack.UnPackInt();
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class

	/// <summary>
	/// An int followed by an embedded SimpleRoleBase, which writes and reads itself through its own
	/// Encode and Decode at this record's cursor.
	/// </summary>
	public class StatueInfo
	{
		public int m_dwType;
		public SimpleRoleBase m_info;
		
		
		public StatueInfo()
			{}
		
		public void Encode (ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer, buffersize,startIndex);
			pack.PackInt(m_dwType);
			//对结构体进行pack
			int curpos = pack.GetCurrentPosition();
			// The int is written first here, so the capacity offered to m_info already excludes
			// the bytes it used.
			int subsize = buffersize - (curpos - startIndex);
			m_info.Encode(ref buffer,ref subsize, curpos);
			pack.SetPointOffset(subsize);
			buffersize = pack.GetSize();
		}
		
		public int Decode (ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);
			m_dwType = unpack.UnPackInt();
			// m_info is created before decoding because the constructor leaves it null and its
			// Decode is called right after.
			m_info = new CProto.SimpleRoleBase();
			//对结构体进行unpack
			int curpos = unpack.GetCurrentPosition();
			int subsize = m_info.Decode(ref buffer,curpos, tailIndex);
			unpack.SetPointOffset(subsize);
			int retsize = unpack.GetSize();
			return retsize;
		}
	}//class
	


	/// <summary>
	/// A message framed by ProtocolHead whose body is a short count followed by that many ints.
	/// </summary>
	public class CMD_GAME_INITSC : ProtocolHead
	{
		public short m_arrInit_arraylen;
		public int[] m_arrInit;
		
		public CMD_GAME_INITSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			// The body starts seven positions after startIndex, leaving room for the header fields
			// that base.Encode writes afterwards.
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
			pack.PackShort(m_arrInit_arraylen);
			for(int i=0; i < m_arrInit_arraylen; i++)
			{
				pack.PackInt(m_arrInit[i]);
			}
			buffersize = pack.GetSize();
			// Len covers header plus body: a body GetSize of 14 gives Len 21, and buffersize also
			// reports 21 back to the caller.
			Len = (ushort)(buffersize+7);
			int headOffset=7;
			buffersize = buffersize+7;
			// The header is written last because it contains Len, which is only known once the
			// body is packed. It goes at position 0 with headOffset 7 as its size.
			base.Encode(ref buffer,ref headOffset,0);
		}
		
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			// Decoding skips the same seven positions to reach the body.
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
			m_arrInit_arraylen = unpack.UnPackShort();
			m_arrInit = new int[m_arrInit_arraylen];
			for(int i=0; i < m_arrInit_arraylen; i++)
			{
				m_arrInit[i] = unpack.UnPackInt();
			}
			int usedsize = unpack.GetSize();
			// Len is set from the decoded body size before base.Decode reads the header from
			// positions 0 through 7.
			Len = (ushort)(usedsize+7);
			int headOffset=7;
			base.Decode(ref buffer,0, headOffset);
			// Returns only the body size, without the seven header positions, whereas Encode
			// reports header plus body in buffersize.
			return usedsize;
		}
	}//class
	
	/// <summary>
	/// A header-framed message whose body is a short code followed by a length-prefixed byte array.
	/// </summary>
	public class CMD_ERRORSC : ProtocolHead
	{
		public short m_nCode;
		public short m_szErrMsg_arraylen;
		public byte[] m_szErrMsg;
		
		public CMD_ERRORSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
			// m_nCode is a short, so it fills a short slot ahead of the message length and Decode
			// reads it back with UnPackShort.
			pack.PackShort(m_nCode);
			pack.PackShort(m_szErrMsg_arraylen);
			pack.PackByteArray(ref m_szErrMsg);
			buffersize = pack.GetSize();
			// Same framing arithmetic as the other CMD_ classes: the body size plus seven becomes
			// both Len and the returned buffersize.
			Len = (ushort)(buffersize+7);
			int headOffset=7;
			buffersize = buffersize+7;
			base.Encode(ref buffer,ref headOffset,0);
		}
		
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
			m_nCode = unpack.UnPackShort();
			m_szErrMsg_arraylen = unpack.UnPackShort();
			m_szErrMsg = new byte[m_szErrMsg_arraylen];
			m_szErrMsg = unpack.UnPackByteArray(m_szErrMsg_arraylen);
			int usedsize = unpack.GetSize();
			Len = (ushort)(usedsize+7);
			int headOffset=7;
			base.Decode(ref buffer,0, headOffset);
			return usedsize;
		}
	}//class
	
	/// <summary>
	/// A header-framed message whose body is five length-prefixed byte arrays, with one single byte
	/// between the second and third.
	/// </summary>
	public class CMD_ALOGINCS : ProtocolHead
	{
		public short m_szAccountName_arraylen;
		public byte[] m_szAccountName;
		public short m_szAccountUin_arraylen;
		public byte[] m_szAccountUin;
		public byte m_szAccountType;
		public short m_szUUID_arraylen;
		public byte[] m_szUUID;
		public short m_szTicket_arraylen;
		public byte[] m_szTicket;
		public short m_szVerion_arraylen;
		public byte[] m_szVerion;
		
		public CMD_ALOGINCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
			pack.PackShort(m_szAccountName_arraylen);
			pack.PackByteArray(ref m_szAccountName);
			pack.PackShort(m_szAccountUin_arraylen);
			pack.PackByteArray(ref m_szAccountUin);
			// m_szAccountType is packed as one byte with no length prefix, unlike the fields on
			// either side of it.
			pack.PackByte(m_szAccountType);
			pack.PackShort(m_szUUID_arraylen);
			pack.PackByteArray(ref m_szUUID);
			pack.PackShort(m_szTicket_arraylen);
			pack.PackByteArray(ref m_szTicket);
			pack.PackShort(m_szVerion_arraylen);
			pack.PackByteArray(ref m_szVerion);
			buffersize = pack.GetSize();
			// Len and the returned buffersize both add the seven header positions to the body size
			// before the header is written at position 0.
			Len = (ushort)(buffersize+7);
			int headOffset=7;
			buffersize = buffersize+7;
			base.Encode(ref buffer,ref headOffset,0);
		}
		
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			// Mirrors Encode field for field from startIndex plus seven. Each array length is read
			// immediately before its bytes, so one wrong prefix misaligns every later field.
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
			m_szAccountName_arraylen = unpack.UnPackShort();
			m_szAccountName = new byte[m_szAccountName_arraylen];
			m_szAccountName = unpack.UnPackByteArray(m_szAccountName_arraylen);
			m_szAccountUin_arraylen = unpack.UnPackShort();
			m_szAccountUin = new byte[m_szAccountUin_arraylen];
			m_szAccountUin = unpack.UnPackByteArray(m_szAccountUin_arraylen);
			m_szAccountType = unpack.UnPackByte();
			m_szUUID_arraylen = unpack.UnPackShort();
			m_szUUID = new byte[m_szUUID_arraylen];
			m_szUUID = unpack.UnPackByteArray(m_szUUID_arraylen);
			m_szTicket_arraylen = unpack.UnPackShort();
			m_szTicket = new byte[m_szTicket_arraylen];
			m_szTicket = unpack.UnPackByteArray(m_szTicket_arraylen);
			m_szVerion_arraylen = unpack.UnPackShort();
			m_szVerion = new byte[m_szVerion_arraylen];
			m_szVerion = unpack.UnPackByteArray(m_szVerion_arraylen);
			int usedsize = unpack.GetSize();
			Len = (ushort)(usedsize+7);
			int headOffset=7;
			base.Decode(ref buffer,0, headOffset);
			return usedsize;
		}
	}//class
	

}//namespace
