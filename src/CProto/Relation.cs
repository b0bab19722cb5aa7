/*
 * Defines relation-protocol messages for friend, blacklist and enemy lists, online status, nearby
 * players, friend queries and relation operations, each a ProtocolHead subclass that writes and
 * reads its own body. Encode packs the fields in declaration order through a TPackBuffer that
 * starts 7 bytes past startIndex, then sets Len to the body size plus 7 and has the base class
 * write the 7-byte header. Nested records are given the remaining capacity, and the packer moves
 * past the size they report. Decode mirrors this with TUnpackBuffer, sizing each array from the
 * short count read just before it, reads the header through the base class, and returns the body
 * size without the header. Nothing on the wire marks a field, so Encode and Decode must keep the
 * same field order.
 */
using Protocol;

namespace CProto
{
	/// <summary>
	/// Carries one relation list, chosen by m_bType; the two list fields that were not chosen are
	/// neither written nor read.
	/// </summary>
	public class CMD_RELATION_GETLISTSC:ProtocolHead
	{
		/// <summary>
		/// Any value other than 0, 1 or 2 writes and reads only this byte, with no list after it.
		/// </summary>
		public byte m_bType;	// 0：好友，1：仇人，2：黑名单
		/// <summary>
		/// Encode loops up to this count, not up to m_FriendList.Length, so the count must not
		/// exceed the array's length or indexing throws.
		/// </summary>
		public short m_FriendList_arraylen;
		public GameFriend[] m_FriendList;
		public short m_BlackList_arraylen;
		public GameFriend[] m_BlackList;
		public short m_EnemyList_arraylen;
		public GameFriend[] m_EnemyList;
		
		public CMD_RELATION_GETLISTSC()
		{
		}
		
		/// <summary>
		/// Body layout is the type byte, then, for types 0, 1 or 2, a short count and that many
		/// GameFriend records. Worked example: m_bType 1 with two enemies gives the type byte, the
		/// count and two GameFriend records; buffersize comes back as that body size plus 7, and
		/// Len matches it.
		/// </summary>
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			// The body begins 7 bytes past startIndex to leave room for the header, which
			// base.Encode fills last, once Len is known.
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_bType);
			if(m_bType == 0)
			{
				// Only this branch's count and records follow the type byte, and the other arrays
				// are never touched, so they may be null.
				pack.PackShort(this.m_FriendList_arraylen);
				for(int i = 0; i < this.m_FriendList_arraylen; i++)
				{
					GameFriend tmpm_FriendList = m_FriendList[i];
					// nRealSize starts as the capacity left after the current position and comes
					// back from GameFriend.Encode holding the size to skip. SetPointOffset then
					// moves the packer past the record so the next one follows it.
					int offset = pack.GetCurrentPosition();
					int nRealSize = buffersize - offset;
					tmpm_FriendList.Encode(ref buffer, ref nRealSize, offset);
					pack.SetPointOffset(nRealSize);
				}
			}
			// Blacklist (2) is tested before enemy (1). The order has no effect because a given
			// type matches at most one branch.
			if(m_bType == 2)
			{
				pack.PackShort(this.m_BlackList_arraylen);
				for(int i = 0; i < this.m_BlackList_arraylen; i++)
				{
					GameFriend tmpm_BlackList = m_BlackList[i];
					int offset = pack.GetCurrentPosition();
					int nRealSize = buffersize - offset;
					tmpm_BlackList.Encode(ref buffer, ref nRealSize, offset);
					pack.SetPointOffset(nRealSize);
				}
			}
			if(m_bType == 1)
			{
				pack.PackShort(this.m_EnemyList_arraylen);
				for(int i = 0; i < this.m_EnemyList_arraylen; i++)
				{
					GameFriend tmpm_EnemyList = m_EnemyList[i];
					int offset = pack.GetCurrentPosition();
					int nRealSize = buffersize - offset;
					tmpm_EnemyList.Encode(ref buffer, ref nRealSize, offset);
					pack.SetPointOffset(nRealSize);
				}
			}
			// GetSize gives the body length alone; the header's 7 bytes are added on the next
			// lines.
			buffersize = pack.GetSize();
			// Len counts header plus body in a ushort, so body plus 7 has to fit within 65535.
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			// The header goes last because it contains Len; localsize 7 gives the base class
			// exactly the header's room at index 0.
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// Reads the type byte and then only the matching list. Lists for the other types keep
		/// whatever they held before, which is null on a fresh object. Returns the body length, not
		/// counting the 7 header bytes.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_bType = pack.UnPackByte();
			if(m_bType == 0)
			{
				this.m_FriendList_arraylen = pack.UnPackShort();
				// The array is sized from the count on the wire; a negative short makes this
				// allocation throw OverflowException.
				m_FriendList = new GameFriend[this.m_FriendList_arraylen];
				for(int i = 0; i < this.m_FriendList_arraylen; i++)
				{
					int offset = pack.GetCurrentPosition();
					GameFriend tmpm_FriendList = new GameFriend();
					// GameFriend.Decode returns the size it consumed from offset, and
					// SetPointOffset advances the unpacker by that amount so the next record is
					// read after it.
					int nRealSize = tmpm_FriendList.Decode(ref buffer, offset, tailIndex);
					pack.SetPointOffset(nRealSize);
					m_FriendList[i] = tmpm_FriendList;
				}
			}
			if(m_bType == 2)
			{
				this.m_BlackList_arraylen = pack.UnPackShort();
				m_BlackList = new GameFriend[this.m_BlackList_arraylen];
				for(int i = 0; i < this.m_BlackList_arraylen; i++)
				{
					int offset = pack.GetCurrentPosition();
					GameFriend tmpm_BlackList = new GameFriend();
					int nRealSize = tmpm_BlackList.Decode(ref buffer, offset, tailIndex);
					pack.SetPointOffset(nRealSize);
					m_BlackList[i] = tmpm_BlackList;
				}
			}
			if(m_bType == 1)
			{
				this.m_EnemyList_arraylen = pack.UnPackShort();
				m_EnemyList = new GameFriend[this.m_EnemyList_arraylen];
				for(int i = 0; i < this.m_EnemyList_arraylen; i++)
				{
					int offset = pack.GetCurrentPosition();
					GameFriend tmpm_EnemyList = new GameFriend();
					int nRealSize = tmpm_EnemyList.Decode(ref buffer, offset, tailIndex);
					pack.SetPointOffset(nRealSize);
					m_EnemyList[i] = tmpm_EnemyList;
				}
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			// The header is read from the first 7 bytes of buffer, after the body has been parsed.
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Sends all three lists of GameFriendBrief records back to back, friend then blacklist then
	/// enemy, each as a short count followed by its records. A list whose count is 0 may have a
	/// null array, since its loop never indexes it.
	/// </summary>
	public class CMD_RELATION_SENDBRIEFLISTSC:ProtocolHead
	{
		public short m_FriendList_arraylen;
		public GameFriendBrief[] m_FriendList;
		public short m_BlackList_arraylen;
		public GameFriendBrief[] m_BlackList;
		public short m_EnemyList_arraylen;
		public GameFriendBrief[] m_EnemyList;
		
		public CMD_RELATION_SENDBRIEFLISTSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackShort(this.m_FriendList_arraylen);
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				GameFriendBrief tmpm_FriendList = m_FriendList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_FriendList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			// The blacklist count follows the last friend record directly, with no separator. It
			// is found at the right place only if every friend record reports its exact size.
			pack.PackShort(this.m_BlackList_arraylen);
			for(int i = 0; i < this.m_BlackList_arraylen; i++)
			{
				GameFriendBrief tmpm_BlackList = m_BlackList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_BlackList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_EnemyList_arraylen);
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				GameFriendBrief tmpm_EnemyList = m_EnemyList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_EnemyList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// Reads the three counts and lists in the friend, blacklist, enemy order that Encode
		/// wrote. All three arrays are replaced, and a zero count gives an empty array.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			this.m_FriendList_arraylen = pack.UnPackShort();
			m_FriendList = new GameFriendBrief[this.m_FriendList_arraylen];
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriendBrief tmpm_FriendList = new GameFriendBrief();
				int nRealSize = tmpm_FriendList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_FriendList[i] = tmpm_FriendList;
			}
			this.m_BlackList_arraylen = pack.UnPackShort();
			m_BlackList = new GameFriendBrief[this.m_BlackList_arraylen];
			for(int i = 0; i < this.m_BlackList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriendBrief tmpm_BlackList = new GameFriendBrief();
				int nRealSize = tmpm_BlackList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_BlackList[i] = tmpm_BlackList;
			}
			this.m_EnemyList_arraylen = pack.UnPackShort();
			m_EnemyList = new GameFriendBrief[this.m_EnemyList_arraylen];
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriendBrief tmpm_EnemyList = new GameFriendBrief();
				int nRealSize = tmpm_EnemyList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_EnemyList[i] = tmpm_EnemyList;
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// The body holds only m_dwDummy.
	/// </summary>
	public class CMD_RELATION_GETONLINEINFOCS:ProtocolHead
	{
		public uint m_dwDummy;
		
		public CMD_RELATION_GETONLINEINFOCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The cast keeps all 32 bits, so 3000000000 travels as -1294967296 and the (uint) cast
			// in Decode restores it.
			pack.PackInt((int)m_dwDummy);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_dwDummy = (uint)pack.UnPackInt();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Two FriendOnlineInfo lists, friends then enemies, each written as a short count and its
	/// records; this message has no blacklist section.
	/// </summary>
	public class CMD_RELATION_GETONLINEINFOSC:ProtocolHead
	{
		public short m_FriendList_arraylen;
		public FriendOnlineInfo[] m_FriendList;
		public short m_EnemyList_arraylen;
		public FriendOnlineInfo[] m_EnemyList;
		
		public CMD_RELATION_GETONLINEINFOSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The friend section goes first; the enemy count follows its last record directly.
			pack.PackShort(this.m_FriendList_arraylen);
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				FriendOnlineInfo tmpm_FriendList = m_FriendList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_FriendList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_EnemyList_arraylen);
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				FriendOnlineInfo tmpm_EnemyList = m_EnemyList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_EnemyList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// Replaces both arrays with new ones sized by the counts on the wire, in the same friend,
		/// enemy order.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			this.m_FriendList_arraylen = pack.UnPackShort();
			m_FriendList = new FriendOnlineInfo[this.m_FriendList_arraylen];
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				FriendOnlineInfo tmpm_FriendList = new FriendOnlineInfo();
				int nRealSize = tmpm_FriendList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_FriendList[i] = tmpm_FriendList;
			}
			this.m_EnemyList_arraylen = pack.UnPackShort();
			m_EnemyList = new FriendOnlineInfo[this.m_EnemyList_arraylen];
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				FriendOnlineInfo tmpm_EnemyList = new FriendOnlineInfo();
				int nRealSize = tmpm_EnemyList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_EnemyList[i] = tmpm_EnemyList;
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Body is the GUID, then the name as a short length and raw bytes, then the online byte.
	/// </summary>
	public class CMD_RELATION_MUTALFRIENDONLINEINFOSC:ProtocolHead
	{
		public uint m_dwGUID;
		public short m_szName_arraylen;
		public byte[] m_szName;
		public byte m_cOnline;
		
		public CMD_RELATION_MUTALFRIENDONLINEINFOSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackInt((int)m_dwGUID);
			// Decode reads exactly m_szName_arraylen name bytes, so this count must match what
			// PackByteArray writes, or m_cOnline will not be where Decode looks for it.
			pack.PackShort(this.m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			pack.PackByte(m_cOnline);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			// The (uint) cast restores the unsigned GUID from the int that Encode packed.
			m_dwGUID = (uint)pack.UnPackInt();
			this.m_szName_arraylen = pack.UnPackShort();
			m_szName = new byte[this.m_szName_arraylen];
			m_szName = pack.UnPackByteArray(this.m_szName_arraylen);
			// The online byte is read only after the variable-length name, so its position depends
			// on the length read above.
			m_cOnline = pack.UnPackByte();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Carries only a name, as a short byte count followed by the raw bytes; no text encoding is
	/// applied here.
	/// </summary>
	public class CMD_RELATION_QUERY_FRIENDCS:ProtocolHead
	{
		public short m_szName_arraylen;
		public byte[] m_szName;
		
		public CMD_RELATION_QUERY_FRIENDCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			// The count written must equal the number of bytes PackByteArray writes, because
			// Decode reads exactly that many.
			pack.PackShort(this.m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			this.m_szName_arraylen = pack.UnPackShort();
			m_szName = new byte[this.m_szName_arraylen];
			m_szName = pack.UnPackByteArray(this.m_szName_arraylen);
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Answers a friend query with the result byte, the master's RoleBase, the team buddies'
	/// RoleBase list, the wing byte, the master's FriendWearInfo, the buddies' wear list and the
	/// list-type byte, in that order.
	/// </summary>
	public class CMD_RELATION_QUERY_FRIENDSC:ProtocolHead
	{
		public byte m_cResult;	// 查询结果
		public RoleBase m_stMasterData;	// 基本信息
		public short m_astTeamBuddyData_arraylen;
		public RoleBase[] m_astTeamBuddyData;
		public byte m_bMiracleWingID;	// 天赋美人翅膀ID
		public FriendWearInfo m_stMasterWear;	// 基本信息
		/// <summary>
		/// The buddy wear count is written separately from the buddy data count, and the code does
		/// not tie the two together.
		/// </summary>
		public short m_stBuddyWear_arraylen;
		public FriendWearInfo[] m_stBuddyWear;
		public byte m_cListType;	// 列表类型
		
		public CMD_RELATION_QUERY_FRIENDSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_cResult);
			{
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				m_stMasterData.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_astTeamBuddyData_arraylen);
			for(int i = 0; i < this.m_astTeamBuddyData_arraylen; i++)
			{
				RoleBase tmpm_astTeamBuddyData = m_astTeamBuddyData[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_astTeamBuddyData.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackByte(m_bMiracleWingID);
			{
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				m_stMasterWear.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_stBuddyWear_arraylen);
			for(int i = 0; i < this.m_stBuddyWear_arraylen; i++)
			{
				FriendWearInfo tmpm_stBuddyWear = m_stBuddyWear[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_stBuddyWear.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackByte(m_cListType);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// Creates new RoleBase and FriendWearInfo objects for the master fields instead of reusing
		/// existing ones.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_cResult = pack.UnPackByte();
			m_stMasterData = new RoleBase();
			// offset and nRealSize are declared at method scope here, so the loops use ooffset,
			// onRealSize and similar names; C# forbids declaring a local with the same name as one
			// in an enclosing scope.
			int offset = pack.GetCurrentPosition();
			int nRealSize = m_stMasterData.Decode(ref buffer, offset, tailIndex);
			pack.SetPointOffset(nRealSize);
			this.m_astTeamBuddyData_arraylen = pack.UnPackShort();
			m_astTeamBuddyData = new RoleBase[this.m_astTeamBuddyData_arraylen];
			for(int i = 0; i < this.m_astTeamBuddyData_arraylen; i++)
			{
				int ooffset = pack.GetCurrentPosition();
				RoleBase tmpm_astTeamBuddyData = new RoleBase();
				int onRealSize = tmpm_astTeamBuddyData.Decode(ref buffer, ooffset, tailIndex);
				pack.SetPointOffset(onRealSize);
				m_astTeamBuddyData[i] = tmpm_astTeamBuddyData;
			}
			m_bMiracleWingID = pack.UnPackByte();
			m_stMasterWear = new FriendWearInfo();
			// wearOffset and wearRealSize need their own names because they share the method scope
			// with offset and nRealSize.
			int wearOffset = pack.GetCurrentPosition();
			int wearRealSize = m_stMasterWear.Decode(ref buffer, wearOffset, tailIndex);
			pack.SetPointOffset(wearRealSize);
			this.m_stBuddyWear_arraylen = pack.UnPackShort();
			m_stBuddyWear = new FriendWearInfo[this.m_stBuddyWear_arraylen];
			for(int i = 0; i < this.m_stBuddyWear_arraylen; i++)
			{
				int oooffset = pack.GetCurrentPosition();
				FriendWearInfo tmpm_stBuddyWear = new FriendWearInfo();
				int onnRealSize = tmpm_stBuddyWear.Decode(ref buffer, oooffset, tailIndex);
				pack.SetPointOffset(onnRealSize);
				m_stBuddyWear[i] = tmpm_stBuddyWear;
			}
			// The list-type byte comes last, after both variable-length wear sections, so it is
			// read correctly only if every nested Decode reports its exact size.
			m_cListType = pack.UnPackByte();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Requests one page of nearby players using only the page number.
	/// </summary>
	public class CMD_RELATION_GETNEARBYCS:ProtocolHead
	{
		public byte m_cPageNum;	// 页码，从0开始
		
		public CMD_RELATION_GETNEARBYCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_cPageNum);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_cPageNum = pack.UnPackByte();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Returns the result, the total page count and the current page, then a short count of
	/// FriendNearby records for that page.
	/// </summary>
	public class CMD_RELATION_GETNEARBYSC:ProtocolHead
	{
		public byte m_cResult;	// 查询结果
		public byte m_cTotalPageCount;	// 总页数
		public byte m_cCurPage;	// 当前页码
		public short m_astInfo_arraylen;
		public FriendNearby[] m_astInfo;
		
		public CMD_RELATION_GETNEARBYSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_cResult);
			pack.PackByte(m_cTotalPageCount);
			pack.PackByte(m_cCurPage);
			// The count follows the three paging bytes, so a page with no records has a body of
			// those three bytes plus the count field.
			pack.PackShort(this.m_astInfo_arraylen);
			for(int i = 0; i < this.m_astInfo_arraylen; i++)
			{
				FriendNearby tmpm_astInfo = m_astInfo[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_astInfo.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			// Reads the paging bytes before the list, in the same order Encode wrote them.
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_cResult = pack.UnPackByte();
			m_cTotalPageCount = pack.UnPackByte();
			m_cCurPage = pack.UnPackByte();
			this.m_astInfo_arraylen = pack.UnPackShort();
			m_astInfo = new FriendNearby[this.m_astInfo_arraylen];
			for(int i = 0; i < this.m_astInfo_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				FriendNearby tmpm_astInfo = new FriendNearby();
				int nRealSize = tmpm_astInfo.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_astInfo[i] = tmpm_astInfo;
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// The body is the single byte m_dwDummy, written with PackByte and read back with UnPackByte.
	/// </summary>
	public class CMD_RELATION_QUERYALLCS:ProtocolHead
	{
		public byte m_dwDummy;
		
		public CMD_RELATION_QUERYALLCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_dwDummy);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_dwDummy = pack.UnPackByte();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// All three GameFriend lists are always sent, friend then blacklist then enemy. Unlike
	/// CMD_RELATION_GETLISTSC, there is no type byte to pick one list, so every array with a
	/// nonzero count must be filled.
	/// </summary>
	public class CMD_RELATION_QUERYALLSC:ProtocolHead
	{
		public short m_FriendList_arraylen;
		public GameFriend[] m_FriendList;
		public short m_BlackList_arraylen;
		public GameFriend[] m_BlackList;
		public short m_EnemyList_arraylen;
		public GameFriend[] m_EnemyList;
		
		public CMD_RELATION_QUERYALLSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackShort(this.m_FriendList_arraylen);
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				GameFriend tmpm_FriendList = m_FriendList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_FriendList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_BlackList_arraylen);
			for(int i = 0; i < this.m_BlackList_arraylen; i++)
			{
				GameFriend tmpm_BlackList = m_BlackList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_BlackList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			pack.PackShort(this.m_EnemyList_arraylen);
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				GameFriend tmpm_EnemyList = m_EnemyList[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_EnemyList.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// Rebuilds all three arrays from the counts on the wire; an empty section gives a
		/// zero-length array, not null.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			this.m_FriendList_arraylen = pack.UnPackShort();
			m_FriendList = new GameFriend[this.m_FriendList_arraylen];
			for(int i = 0; i < this.m_FriendList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriend tmpm_FriendList = new GameFriend();
				int nRealSize = tmpm_FriendList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_FriendList[i] = tmpm_FriendList;
			}
			this.m_BlackList_arraylen = pack.UnPackShort();
			m_BlackList = new GameFriend[this.m_BlackList_arraylen];
			for(int i = 0; i < this.m_BlackList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriend tmpm_BlackList = new GameFriend();
				int nRealSize = tmpm_BlackList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_BlackList[i] = tmpm_BlackList;
			}
			this.m_EnemyList_arraylen = pack.UnPackShort();
			m_EnemyList = new GameFriend[this.m_EnemyList_arraylen];
			for(int i = 0; i < this.m_EnemyList_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriend tmpm_EnemyList = new GameFriend();
				int nRealSize = tmpm_EnemyList.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_EnemyList[i] = tmpm_EnemyList;
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// The body is a name (short count and raw bytes) followed by m_cType.
	/// </summary>
	public class CMD_RELATION_OPBYOTHERSC:ProtocolHead
	{
		public short m_szName_arraylen;
		public byte[] m_szName;
		public byte m_cType;
		
		public CMD_RELATION_OPBYOTHERSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackShort(this.m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			pack.PackByte(m_cType);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			this.m_szName_arraylen = pack.UnPackShort();
			m_szName = new byte[this.m_szName_arraylen];
			m_szName = pack.UnPackByteArray(this.m_szName_arraylen);
			// m_cType is read after the name, so a name count that disagrees with the bytes
			// actually sent shifts this read.
			m_cType = pack.UnPackByte();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Body order: m_bType, the name count and bytes, m_dwGUID, then m_dwFlag. Both uints are
	/// packed through int casts, which Decode reverses without changing their bits.
	/// </summary>
	public class CMD_RELATION_OPCS:ProtocolHead
	{
		public byte m_bType;
		public short m_szName_arraylen;
		public byte[] m_szName;
		public uint m_dwGUID;
		public uint m_dwFlag;
		
		public CMD_RELATION_OPCS()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_bType);
			pack.PackShort(this.m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			pack.PackInt((int)m_dwGUID);
			pack.PackInt((int)m_dwFlag);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_bType = pack.UnPackByte();
			this.m_szName_arraylen = pack.UnPackShort();
			m_szName = new byte[this.m_szName_arraylen];
			m_szName = pack.UnPackByteArray(this.m_szName_arraylen);
			m_dwGUID = (uint)pack.UnPackInt();
			m_dwFlag = (uint)pack.UnPackInt();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Body order: the result byte, the type byte, the name count and bytes, then the GUID.
	/// </summary>
	public class CMD_RELATION_OPSC:ProtocolHead
	{
		public byte m_cResult;
		public byte m_cType;
		public short m_szName_arraylen;
		public byte[] m_szName;
		public uint m_dwGUID;
		
		public CMD_RELATION_OPSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_cResult);
			pack.PackByte(m_cType);
			pack.PackShort(this.m_szName_arraylen);
			pack.PackByteArray(ref m_szName);
			pack.PackInt((int)m_dwGUID);
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_cResult = pack.UnPackByte();
			m_cType = pack.UnPackByte();
			// The name length is read after the two leading bytes, and the GUID follows the name
			// bytes.
			this.m_szName_arraylen = pack.UnPackShort();
			m_szName = new byte[this.m_szName_arraylen];
			m_szName = pack.UnPackByteArray(this.m_szName_arraylen);
			m_dwGUID = (uint)pack.UnPackInt();
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
	
	/// <summary>
	/// Carries one byte m_cType, one list-type byte and a GameFriend list. Unlike
	/// CMD_RELATION_GETLISTSC, the list type here only labels the list and does not decide which
	/// fields are sent.
	/// </summary>
	public class CMD_RELATION_UPDATEFRIENDSC:ProtocolHead
	{
		public byte m_cType;
		public byte m_clistType;	// 列表类型 0：好友，1：仇人，2：黑名单
		public short m_stFriendInfo_arraylen;
		public GameFriend[] m_stFriendInfo;
		
		public CMD_RELATION_UPDATEFRIENDSC()
		{
		}
		
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			TPackBuffer pack = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
			pack.PackByte(m_cType);
			pack.PackByte(m_clistType);
			// The record count follows the two type bytes, so a body with one record is two bytes,
			// the count field and that record.
			pack.PackShort(this.m_stFriendInfo_arraylen);
			for(int i = 0; i < this.m_stFriendInfo_arraylen; i++)
			{
				GameFriend tmpm_stFriendInfo = m_stFriendInfo[i];
				int offset = pack.GetCurrentPosition();
				int nRealSize = buffersize - offset;
				tmpm_stFriendInfo.Encode(ref buffer, ref nRealSize, offset);
				pack.SetPointOffset(nRealSize);
			}
			buffersize = pack.GetSize();
			this.Len = (ushort)(buffersize + 7);
			int localsize = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer, ref localsize, 0);
		}

		/// <summary>
		/// A count of 0 yields an empty array rather than null; any earlier m_stFriendInfo is
		/// replaced.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			TUnpackBuffer pack = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
			m_cType = pack.UnPackByte();
			m_clistType = pack.UnPackByte();
			this.m_stFriendInfo_arraylen = pack.UnPackShort();
			m_stFriendInfo = new GameFriend[this.m_stFriendInfo_arraylen];
			for(int i = 0; i < this.m_stFriendInfo_arraylen; i++)
			{
				int offset = pack.GetCurrentPosition();
				GameFriend tmpm_stFriendInfo = new GameFriend();
				int nRealSize = tmpm_stFriendInfo.Decode(ref buffer, offset, tailIndex);
				pack.SetPointOffset(nRealSize);
				m_stFriendInfo[i] = tmpm_stFriendInfo;
			}
			int localsize = pack.GetSize();
			this.Len = (ushort)(localsize + 7);
			int headOffset = 7;
			base.Decode(ref buffer, 0, headOffset);
			return localsize;
		}
	}
}
