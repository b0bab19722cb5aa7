/*
 * Defines request (CS) and reply (SC) message pairs that write their fields after a fixed 7-byte
 * ProtocolHead header, using Protocol.TPackBuffer to pack and Protocol.TUnpackBuffer to unpack.
 * Every Encode packs the body starting 7 bytes past startIndex, sets Len to body size plus 7,
 * returns header plus body through buffersize, and then lets ProtocolHead.Encode write the header
 * at index 0. Every Decode reads the body from the same offset, sets Len the same way, reads the
 * header from index 0 and returns the body size alone. The wire carries no field tags, so the
 * field order in Encode and Decode must match exactly. Two replies embed a RoleBase, and the outer
 * buffer cursor is moved on by the length that RoleBase's own Encode or Decode reports.
 */
namespace CProto
{
	//CMD_BUDDY_REFRESH
	public class CMD_BUDDY_REFRESHCS  :  ProtocolHead
	{
		/// <summary>
		/// The three bytes go out in declaration order with one PackByte each; if each PackByte
		/// adds one byte, the body is 3 bytes and Len becomes 10.
		/// </summary>
		public byte m_bMode;
		public byte m_bRate;
		public byte m_bMultiplyTen;
		
		public CMD_BUDDY_REFRESHCS()
		{
		}
		/// <summary>
		/// buffersize comes in as the capacity handed to TPackBuffer and goes out as body plus
		/// header; startIndex only shifts where the body begins.
		/// </summary>
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			// The offset of 7 leaves room for the header, which is written last because it needs
			// the body length.
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bMode);
			pbuf.PackByte(m_bRate);
			pbuf.PackByte(m_bMultiplyTen);
			buffersize = pbuf.GetSize();
			// Len is a ushort, so a body over 65528 bytes wraps: 65530 + 7 = 65537 is stored as 1.
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			// The header is written from index 0, so it sits directly before the body only when
			// startIndex is 0; tempSize is passed by ref and whatever the header encoder leaves in
			// it is not read afterwards.
			base.Encode(ref buffer, ref tempSize, 0);
		}
		/// <summary>
		/// tailIndex bounds the unpack buffer; the return value counts body bytes only, so a caller
		/// that needs the whole message length must add 7 or read Len.
		/// </summary>
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bMode = pbuf.UnPackByte();
			m_bRate = pbuf.UnPackByte();
			m_bMultiplyTen = pbuf.UnPackByte();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			// The header is read after the body and always from index 0, whatever startIndex is.
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_REFRESH
	public class CMD_BUDDY_REFRESHSC  :  ProtocolHead
	{
		public byte m_bResult;
		/// <summary>
		/// This count is written before the tokens and drives both loops instead of
		/// m_dwBuddyToken.Length, so when encoding the array needs at least this many entries or
		/// indexing throws IndexOutOfRangeException, and any extra entries are not sent.
		/// </summary>
		public short m_dwBuddyToken_arraylen;
		public uint[] m_dwBuddyToken;

		public uint m_dwMyToken;
		public uint m_dwCoolDownTime;
		public uint m_dwCount;
		
		public CMD_BUDDY_REFRESHSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bResult);
			pbuf.PackShort(m_dwBuddyToken_arraylen);
			for(int i=0; i<m_dwBuddyToken_arraylen; ++i)
			{
				// The uint is cast to int; in the default unchecked context the bits are kept, so
				// 4294967295 goes out as -1 and Decode's cast back restores 4294967295.
				pbuf.PackInt((int)m_dwBuddyToken[i]);
			}
			// These three ints follow the variable-length token list, so their offset depends on
			// the count; with 2 tokens the order is result, count, token 0, token 1, my token,
			// cool-down time, count.
			pbuf.PackInt((int)m_dwMyToken);
			pbuf.PackInt((int)m_dwCoolDownTime);
			pbuf.PackInt((int)m_dwCount);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bResult = pbuf.UnPackByte();
			m_dwBuddyToken_arraylen = pbuf.UnPackShort();
			// A new array is allocated on every decode; a count of 0 gives an empty array, and a
			// negative count read from the buffer makes the array creation throw
			// OverflowException.
			m_dwBuddyToken = new uint[m_dwBuddyToken_arraylen];
			for(int i=0; i<m_dwBuddyToken_arraylen; ++i)
			{
				m_dwBuddyToken[i] = (uint)pbuf.UnPackInt();
			}
			m_dwMyToken = (uint)pbuf.UnPackInt();
			m_dwCoolDownTime = (uint)pbuf.UnPackInt();
			m_dwCount = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_REFRESH_INFO
	public class CMD_BUDDY_REFRESH_INFOCS  :  ProtocolHead
	{
		public byte m_bType;
		
		public CMD_BUDDY_REFRESH_INFOCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bType);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bType = pbuf.UnPackByte();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_REFRESH_INFO
	public class CMD_BUDDY_REFRESH_INFOSC  :  ProtocolHead
	{
		/// <summary>
		/// The reply body is two ints in this order; the matching request carries only the single
		/// m_bType byte.
		/// </summary>
		public uint m_dwCoolDownTime;
		public uint m_dwCount;
		
		public CMD_BUDDY_REFRESH_INFOSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwCoolDownTime);
			pbuf.PackInt((int)m_dwCount);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwCoolDownTime = (uint)pbuf.UnPackInt();
			m_dwCount = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_JOIN_TEAM
	public class CMD_BUDDY_JOINTEAMCS  :  ProtocolHead
	{
		/// <summary>
		/// Sent through an unchecked int cast, so any uint value survives the round trip through
		/// Decode.
		/// </summary>
		public uint m_dwBuddyRoleID;
		
		public CMD_BUDDY_JOINTEAMCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwBuddyRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwBuddyRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_BUDDY_JOIN_TEAM
	public class CMD_BUDDY_JOINTEAMSC  :  ProtocolHead
	{
		public uint m_dwBuddyRoleID;
		/// <summary>
		/// Must be assigned before Encode; if it is null, the nested Encode call throws
		/// NullReferenceException.
		/// </summary>
		public RoleBase m_stRoleBase;
		
		public CMD_BUDDY_JOINTEAMSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwBuddyRoleID);
			int temppos = pbuf.GetCurrentPosition();
			// packlen starts as the capacity left after the cursor; it is passed by ref, and
			// whatever RoleBase leaves in it is used as the number of bytes to skip.
			int packlen = buffersize - temppos;
			m_stRoleBase.Encode(ref buffer, ref packlen, temppos);
			// The outer cursor has to move past the role data here, or a field packed afterwards
			// would land on top of it.
			pbuf.SetPointOffset(packlen);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwBuddyRoleID = (uint)pbuf.UnPackInt();
			// A new RoleBase is created on every decode, replacing any earlier instance.
			m_stRoleBase = new RoleBase();
			int temppos = pbuf.GetCurrentPosition();
			// The nested decode starts at the current cursor and may read up to tailIndex; its
			// return value is the length that moves the outer cursor on.
			int unpacklen = m_stRoleBase.Decode(ref buffer, temppos, tailIndex);
			pbuf.SetPointOffset(unpacklen);
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}			
	}
	
	//CMD_BUDDY_LEAVE_TEAM
	public class CMD_BUDDY_LEAVETEAMCS  :  ProtocolHead
	{
		public uint m_dwBuddyRoleID;
		
		public CMD_BUDDY_LEAVETEAMCS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwBuddyRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwBuddyRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_LEAVE_TEAM
	public class CMD_BUDDY_LEAVETEAMSC  :  ProtocolHead
	{
		/// <summary>
		/// The reply body is one byte then one int; the request sends only the role id.
		/// </summary>
		public byte m_bResultID;
		public uint m_dwBuddyRoleID;
		
		public CMD_BUDDY_LEAVETEAMSC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bResultID);
			pbuf.PackInt((int)m_dwBuddyRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bResultID = pbuf.UnPackByte();
			m_dwBuddyRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_CHANGE
	public class CMD_BUDDY_CHANGECS  :  ProtocolHead
	{
		/// <summary>
		/// Both role ids go out as ints in this order, and the reply echoes both around an embedded
		/// RoleBase.
		/// </summary>
		public uint m_dwTeamRoleID;
		public uint m_dwBarrackRoleID;
		
		public CMD_BUDDY_CHANGECS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwTeamRoleID);
			pbuf.PackInt((int)m_dwBarrackRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwTeamRoleID = (uint)pbuf.UnPackInt();
			m_dwBarrackRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_CHANGE
	public class CMD_BUDDY_CHANGESC  :  ProtocolHead
	{
		public byte m_bResultID;
		public uint m_dwTeamRoleID;
		/// <summary>
		/// Must be non-null when encoding, since its Encode is called without a check.
		/// </summary>
		public RoleBase m_stTeamRoleBase;
		public uint m_dwBarrackRoleID;
		
		public CMD_BUDDY_CHANGESC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bResultID);
			pbuf.PackInt((int)m_dwTeamRoleID);
			int temppos = pbuf.GetCurrentPosition();
			int packlen = buffersize - temppos;
			m_stTeamRoleBase.Encode(ref buffer, ref packlen, temppos);
			pbuf.SetPointOffset(packlen);
			// The barrack id is packed after the embedded RoleBase, so its offset depends on how
			// many bytes the role data took; Decode reads it at the same point, after advancing by
			// the RoleBase length.
			pbuf.PackInt((int)m_dwBarrackRoleID);			
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bResultID = pbuf.UnPackByte();
			m_dwTeamRoleID = (uint)pbuf.UnPackInt();
			m_stTeamRoleBase = new RoleBase();
			int temppos = pbuf.GetCurrentPosition();
			int unpacklen = m_stTeamRoleBase.Decode(ref buffer, temppos, tailIndex);
			pbuf.SetPointOffset(unpacklen);
			// This read is only correct because the cursor was first moved past the RoleBase
			// bytes.
			m_dwBarrackRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_CYCLE
	public class CMD_BUDDY_CYCLECS  :  ProtocolHead
	{
		public uint m_dwTeamRoleID;
		
		public CMD_BUDDY_CYCLECS()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackInt((int)m_dwTeamRoleID);
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_dwTeamRoleID = (uint)pbuf.UnPackInt();
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
	
	//CMD_BUDDY_CYCLE
	public class CMD_BUDDY_CYCLESC  :  ProtocolHead
	{
		/// <summary>
		/// The reply body is one byte then two ints, packed in declaration order; the request sends
		/// only the team role id.
		/// </summary>
		public byte m_bResultID;
		public uint m_dwTeamRoleID;
		public uint m_dwBaseID;
		
		public CMD_BUDDY_CYCLESC()
		{
		}
		public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
		{
			Protocol.TPackBuffer pbuf = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + (int)(7));
			pbuf.PackByte(m_bResultID);
			pbuf.PackInt((int)m_dwTeamRoleID);
			pbuf.PackInt((int)m_dwBaseID);			
			buffersize = pbuf.GetSize();
			base.Len = (ushort)(buffersize + (int)(7));
			int tempSize = 7;
			buffersize += tempSize;
			base.Encode(ref buffer, ref tempSize, 0);
		}
		public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer pbuf = new Protocol.TUnpackBuffer(ref buffer, startIndex + (int)(7), tailIndex);
			m_bResultID = pbuf.UnPackByte();
			m_dwTeamRoleID = (uint)pbuf.UnPackInt();
			m_dwBaseID = (uint)pbuf.UnPackInt();			
			int decodeSize = pbuf.GetSize();
			base.Len = (ushort)(decodeSize + (int)(7));
			int tempSize = 7;
			base.Decode(ref buffer, 0, tempSize);
			return decodeSize; 
		}
	}
}
