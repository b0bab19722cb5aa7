/*
 * Each class here turns its public fields into bytes and back on top of ProtocolHead, using one
 * shared pattern. Encode packs the fields through a TPackBuffer that starts seven bytes past
 * startIndex, sets Len to the payload size plus seven, and returns that total through buffersize;
 * only then does base.Encode write the seven-byte head at offset 0. Decode mirrors this: a
 * TUnpackBuffer reads the same fields in the same order from startIndex + 7, base.Decode reads the
 * head from offset 0, and the payload length without the head is returned. Nested structs and
 * PackObj elements are encoded or decoded in place at the packer's current position, and what that
 * call reports is handed to SetPointOffset before the next field. Encode and Decode of a class
 * must keep the same field order and widths.
 */
using System.Net.Sockets;
using Protocol;

namespace CProto
{
	/// <summary>
	/// The payload is the role id, the reason byte, and then whatever CHANGE_CONTAINER.Encode
	/// writes at the position the packer has reached.
	/// </summary>
	public class CMD_CHANGE_CONTAINERSC  : ProtocolHead
	{
		public uint m_dwRoleID;
		public byte m_bChgReason;
		public CHANGE_CONTAINER m_stChgContainer;
		public CMD_CHANGE_CONTAINERSC()
	    {
	    }
	    
	    /// <summary>
	    /// On entry buffersize is the bound handed to TPackBuffer. On return it holds the payload
	    /// size plus the seven head bytes, which is the number of bytes the caller has to send.
	    /// </summary>
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			// The first seven bytes stay empty for the head, because the head holds Len and Len is
			// only known once the payload has been packed.
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			// In C#'s default unchecked context the cast keeps the bit pattern, so an id of
			// 4294967295 goes out as -1 and the (uint) cast in Decode turns it back into
			// 4294967295.
			_objPackBuffer.PackInt((int)m_dwRoleID);
			_objPackBuffer.PackByte(m_bChgReason);
			// The nested struct starts exactly where the packer stands after the id and the reason
			// byte, so the two must be packed before this position is read.
			int 			out_SubStruct_Pos_m_stChgContainer 		= _objPackBuffer.GetCurrentPosition();
			// The room passed to the nested Encode is buffersize minus the start position; with
			// buffersize 1024 and a position of 12 the nested call gets 1012.
			int 			tailIndex_SubStruct_m_stChgContainer 	= buffersize - out_SubStruct_Pos_m_stChgContainer ;
			// The nested Encode writes straight into the same buffer at that position and reports
			// back through the ref variable, which is why a local copy is passed and not
			// buffersize itself.
			m_stChgContainer.Encode(ref buffer, ref tailIndex_SubStruct_m_stChgContainer, out_SubStruct_Pos_m_stChgContainer);
			// What the nested call left in the ref variable goes to SetPointOffset before GetSize
			// is read below, so the nested bytes can be part of the size that ends up in Len.
			_objPackBuffer.SetPointOffset(tailIndex_SubStruct_m_stChgContainer);
			
			
			// GetSize gives the payload only; the head is not counted yet.
			buffersize = _objPackBuffer.GetSize();
			// Len counts head and payload, so a 20-byte payload gives Len 27. The ushort cast
			// wraps past 65535, so a payload of 65530 bytes would give Len 1.
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			// Unlike Len, buffersize is an int and does not wrap, so the caller gets the real byte
			// count even when Len has wrapped.
			buffersize = buffersize + 7;
			// The 7 is passed as the head's size and 0 as its start, so the head is written at the
			// front of the buffer whatever startIndex was. It comes last because it holds the Len
			// set just above.
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    /// <summary>
	    /// startIndex is where the head begins. tailIndex is the end bound, used by the unpacker
	    /// and by every nested Decode. The return value is the payload length without the head.
	    /// </summary>
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	// Reading starts seven bytes after startIndex, which skips the head that base.Decode
	    	// reads at the end.
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			// The int read back is cast to uint, which restores any id that was sent as a negative
			// int.
			m_dwRoleID = (uint)_objUnpackBuffer.UnPackInt();
			m_bChgReason = _objUnpackBuffer.UnPackByte();
			// Each decode builds a new CHANGE_CONTAINER and replaces any earlier one, so nothing
			// from a previous message carries over into this field.
			m_stChgContainer = new CHANGE_CONTAINER();
			int out_SubStruct_m_stChgContainer	= _objUnpackBuffer.GetCurrentPosition();
			// The nested Decode reads from the unpacker's current position up to the message's
			// tailIndex. Its return value goes to SetPointOffset, so the fields after it, if any
			// were added, would be read from the right place.
			int outtailIndex_SubStruct_m_stChgContainer 	= m_stChgContainer.Decode(ref buffer, out_SubStruct_m_stChgContainer,tailIndex);
			_objUnpackBuffer.SetPointOffset(outtailIndex_SubStruct_m_stChgContainer);
			
			// Len is rebuilt from the bytes actually read, in the same way Encode builds it:
			// payload plus seven.
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			// The head is read from offset 0 with a size of 7, matching where Encode put it, after
			// the payload has been read.
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	/// <summary>
	/// The payload is a single flag byte. If PackByte writes one byte, the payload is 1 byte and
	/// Len is 8.
	/// </summary>
	public class CMD_ROLE_BAGCS  : ProtocolHead
	{
		public byte m_bFlag;
		public CMD_ROLE_BAGCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bFlag);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bFlag = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	/// <summary>
	/// The payload is a flag byte followed by a RoleBag encoded in place. m_stData has to be set
	/// before Encode runs, because its Encode is called directly.
	/// </summary>
	public class CMD_ROLE_BAGSC  : ProtocolHead
	{
		public byte m_bFlag;                 
		public RoleBag m_stData;
		public CMD_ROLE_BAGSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bFlag);
			// The RoleBag starts right after the flag byte, so this position depends on the flag
			// being packed first.
			int 			out_SubStruct_Pos_m_stData 		= _objPackBuffer.GetCurrentPosition();
			int 			tailIndex_SubStruct_m_stData 	= buffersize - out_SubStruct_Pos_m_stData ;
			// The bag writes into the shared buffer, and the room left for it is buffersize minus
			// its start position. With a capacity of 512 and a start of 8 it gets 504.
			m_stData.Encode(ref buffer, ref tailIndex_SubStruct_m_stData, out_SubStruct_Pos_m_stData);
			_objPackBuffer.SetPointOffset(tailIndex_SubStruct_m_stData);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bFlag = _objUnpackBuffer.UnPackByte();
			// A new RoleBag is made for every decode before it fills itself from the buffer.
			m_stData = new RoleBag();
			int out_SubStruct_m_stData	= _objUnpackBuffer.GetCurrentPosition();
			// The bag decodes from the unpacker's position, bounded by the tailIndex of the whole
			// message.
			int outtailIndex_SubStruct_m_stData 	= m_stData.Decode(ref buffer, out_SubStruct_m_stData,tailIndex);
			_objUnpackBuffer.SetPointOffset(outtailIndex_SubStruct_m_stData);
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}


	/// <summary>
	/// The payload layout is the same as CMD_ROLE_BAGSC, a flag byte followed by a RoleBag, so the
	/// payload bytes alone do not show which of the two classes wrote them.
	/// </summary>
	public class CMD_ROLE_TATTOOBAGSC  : ProtocolHead
	{
		public byte m_bFlag;                 
		public RoleBag m_stData;
		public CMD_ROLE_TATTOOBAGSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bFlag);
			int 			out_SubStruct_Pos_m_stData 		= _objPackBuffer.GetCurrentPosition();
			int 			tailIndex_SubStruct_m_stData 	= buffersize - out_SubStruct_Pos_m_stData ;
			// Same in-place nested encode as in the other bag message: the ref tail variable
			// carries the nested result back to SetPointOffset.
			m_stData.Encode(ref buffer, ref tailIndex_SubStruct_m_stData, out_SubStruct_Pos_m_stData);
			_objPackBuffer.SetPointOffset(tailIndex_SubStruct_m_stData);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bFlag = _objUnpackBuffer.UnPackByte();
			m_stData = new RoleBag();
			int out_SubStruct_m_stData	= _objUnpackBuffer.GetCurrentPosition();
			// The nested RoleBag decode is bounded by the message's tailIndex, not by a length of
			// its own.
			int outtailIndex_SubStruct_m_stData 	= m_stData.Decode(ref buffer, out_SubStruct_m_stData,tailIndex);
			_objUnpackBuffer.SetPointOffset(outtailIndex_SubStruct_m_stData);
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is a lock byte and two uints. If a byte takes one byte and an int four, that is
	/// 1 + 4 + 4 = 9 payload bytes and Len 16.
	/// </summary>
	public class CMD_ROLE_FORGEINFOSC  : ProtocolHead
	{
		public byte m_bIsLocked;				//是否处于冷却期(1锁定,0未锁定)
		public uint m_dwCoolDownTime;			//冷却结束时间
		public uint m_dwCount;					//使用计数
		public CMD_ROLE_FORGEINFOSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bIsLocked);
			// Both uints go through an unchecked int cast, so values above int.MaxValue keep their
			// bits and are restored by the (uint) casts in Decode.
			_objPackBuffer.PackInt((int)m_dwCoolDownTime);
			_objPackBuffer.PackInt((int)m_dwCount);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bIsLocked = _objUnpackBuffer.UnPackByte();
			// The read order has to match the pack order exactly, because nothing in the payload
			// marks which bytes belong to which field.
			m_dwCoolDownTime = (uint)_objUnpackBuffer.UnPackInt();
			m_dwCount = (uint)_objUnpackBuffer.UnPackInt();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is the role id, a short count, and then that many PackObj entries, each encoded
	/// in place one after another.
	/// </summary>
	public class CMD_ROLE_WEARSC  : ProtocolHead
	{
		public uint m_dwRoleID;
		/// <summary>
		/// This count, not m_astWear.Length, is what goes on the wire and controls the loop, so the
		/// caller has to keep it equal to the array's real length.
		/// </summary>
		public short m_astWear_arraylen;
		public PackObj[] m_astWear;
		
		public CMD_ROLE_WEARSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwRoleID);
			_objPackBuffer.PackShort(m_astWear_arraylen);
			// If the count is larger than the array, m_astWear[i] throws IndexOutOfRangeException.
			// A count of zero or less writes no elements, but the count itself is still packed.
			for (int i=0;i<m_astWear_arraylen;i++)
			{
				PackObj a_m_astWear = m_astWear[i];
				int 			out_SubStruct_Pos_m_astWear 		= _objPackBuffer.GetCurrentPosition();
				// Each element's room is worked out from the position at that moment, so it
				// shrinks as earlier elements take up space.
				int 			tailIndex_SubStruct_m_astWear 	= buffersize - out_SubStruct_Pos_m_astWear ;
				a_m_astWear.Encode(ref buffer, ref tailIndex_SubStruct_m_astWear, out_SubStruct_Pos_m_astWear);
				// Moving the packer past each element before the next pass is what lets the
				// elements sit back to back.
				_objPackBuffer.SetPointOffset(tailIndex_SubStruct_m_astWear);
			}
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwRoleID = (uint)_objUnpackBuffer.UnPackInt();
			// A negative count read from the wire makes the array allocation on the next line
			// throw OverflowException. A count of 0 gives an empty array and skips the loop.
			m_astWear_arraylen = _objUnpackBuffer.UnPackShort();
			m_astWear = new PackObj[m_astWear_arraylen];
			for (int i=0;i<m_astWear_arraylen;i++)
			{
				int out_SubStruct_	= _objUnpackBuffer.GetCurrentPosition();
				PackObj a_m_astWear = new PackObj();
				
				// Every element decode gets the whole message's tailIndex as its bound; the count
				// alone decides how many elements are read.
				int outtailIndex_SubStruct_ 	= a_m_astWear.Decode(ref buffer, out_SubStruct_,tailIndex);
				_objUnpackBuffer.SetPointOffset(outtailIndex_SubStruct_);
				m_astWear[i] = a_m_astWear;

			}
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is the role id, a bag-size byte, a short count, and then that many PackObj
	/// entries. Nothing here ties m_bBagSize to the count.
	/// </summary>
	public class CMD_ROLE_TATTOOSC  : ProtocolHead
	{
		public uint m_dwRoleID;					//角色ID
		public byte m_bBagSize;					//格子数
		/// <summary>
		/// As with the wear list, m_tattoos_arraylen controls the loop and goes on the wire, so it
		/// has to match the array's length.
		/// </summary>
		public short m_tattoos_arraylen;
		public PackObj[] m_tattoos;				//刺青

		
		public CMD_ROLE_TATTOOSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwRoleID);
			_objPackBuffer.PackByte(m_bBagSize);
			_objPackBuffer.PackShort(m_tattoos_arraylen);
			// A count larger than m_tattoos.Length throws IndexOutOfRangeException partway
			// through, after earlier elements have already been written into the buffer.
			for (int i=0;i<m_tattoos_arraylen;i++)
			{
				PackObj a_m_tattoos = m_tattoos[i];
				int 			out_SubStruct_Pos_m_tattoos 		= _objPackBuffer.GetCurrentPosition();
				int 			tailIndex_SubStruct_m_tattoos 	= buffersize - out_SubStruct_Pos_m_tattoos ;
				a_m_tattoos.Encode(ref buffer, ref tailIndex_SubStruct_m_tattoos, out_SubStruct_Pos_m_tattoos);
				_objPackBuffer.SetPointOffset(tailIndex_SubStruct_m_tattoos);
			}
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwRoleID = (uint)_objUnpackBuffer.UnPackInt();
			m_bBagSize = _objUnpackBuffer.UnPackByte();
			m_tattoos_arraylen = _objUnpackBuffer.UnPackShort();
			// The array is sized from the count on the wire, so a negative count throws
			// OverflowException here before any element is read.
			m_tattoos = new PackObj[m_tattoos_arraylen];
			for (int i=0;i<m_tattoos_arraylen;i++)
			{
				int out_SubStruct_	= _objUnpackBuffer.GetCurrentPosition();
				PackObj a_m_tattoos = new PackObj();
				
				// Each entry decodes from the current position, and SetPointOffset then moves on
				// to the next entry.
				int outtailIndex_SubStruct_ 	= a_m_tattoos.Decode(ref buffer, out_SubStruct_,tailIndex);
				_objUnpackBuffer.SetPointOffset(outtailIndex_SubStruct_);
				m_tattoos[i] = a_m_tattoos;

			}
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

/// <summary>
/// The payload is one byte. Four classes in this group use this same one-byte layout.
/// </summary>
public class CMD_ROLE_BAGEXTENDCS  : ProtocolHead
	{
		public byte m_bPackNum;  //装备或者纹身格子数(6格一行) 0一行 1两行 2三行
		public CMD_ROLE_BAGEXTENDCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			// If PackByte writes one byte, Len comes out as 8 for this message.
			_objPackBuffer.PackByte(m_bPackNum);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bPackNum = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	
/// <summary>
/// Same one-byte payload as CMD_ROLE_BAGEXTENDCS, with the same comment on the byte.
/// </summary>
public class CMD_ROLE_BAGEXTENDSC  : ProtocolHead
	{
		public byte m_bPackNum;  //装备或者纹身格子数(6格一行) 0一行 1两行 2三行
		public CMD_ROLE_BAGEXTENDSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bPackNum);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			// Only one byte is read after the head, so Decode returns 1 if UnPackByte uses one
			// byte.
			m_bPackNum = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}



	/// <summary>
	/// Another one-byte payload, laid out the same as the two bag-extend classes above.
	/// </summary>
	public class CMD_ROLE_TATTOOBAGEXTENDCS  : ProtocolHead
	{
		public byte m_bPackNum;  //装备或者纹身格子数(6格一行) 0一行 1两行 2三行
		public CMD_ROLE_TATTOOBAGEXTENDCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bPackNum);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bPackNum = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// One-byte payload, byte-for-byte the same as CMD_ROLE_TATTOOBAGEXTENDCS.
	/// </summary>
	public class CMD_ROLE_TATTOOBAGEXTENDSC  : ProtocolHead
	{
		public byte m_bPackNum;  //装备或者纹身格子数(6格一行) 0一行 1两行 2三行
		public CMD_ROLE_TATTOOBAGEXTENDSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bPackNum);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bPackNum = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}


	/// <summary>
	/// The payload is a byte, a ushort sent as a short, and a uint sent as an int: 1 + 2 + 4 = 7
	/// bytes if the usual widths hold, so Len is 14.
	/// </summary>
	public class CMD_ROLE_MOSAICSC  : ProtocolHead
	{
		public byte m_cPerfectCnt;				//当前可镶嵌宝石次数
		public ushort m_cPerfectCycle;			//当前周期
		public uint m_dwPerfectLeftTime;		//距离下次更新时间,单位s
		public CMD_ROLE_MOSAICSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_cPerfectCnt);
			// A ushort cycle above short.MaxValue keeps its bits through the cast, so 40000 goes
			// out as -25536 and the (ushort) cast in Decode turns it back into 40000.
			_objPackBuffer.PackShort((short)m_cPerfectCycle);
			_objPackBuffer.PackInt((int)m_dwPerfectLeftTime);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_cPerfectCnt = _objUnpackBuffer.UnPackByte();
			m_cPerfectCycle = (ushort)_objUnpackBuffer.UnPackShort();
			m_dwPerfectLeftTime = (uint)_objUnpackBuffer.UnPackInt();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is the object id, two position bytes, a short count, and then raw lock bytes.
	/// </summary>
	public class CMD_MOSAIC_LOCKCS  : ProtocolHead
	{
		public uint m_dwObjectID;
		public byte m_bConType;					//宝石位置信息
		public byte m_bConPos;					//宝石位置信息
		public short m_lock_arraylen;
		public byte[] m_lock;

		
		public CMD_MOSAIC_LOCKCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bConType);
			_objPackBuffer.PackByte(m_bConPos);
			// The count and the bytes are packed separately. Decode reads exactly m_lock_arraylen
			// bytes, so m_lock.Length has to equal this count, or every field after it would be
			// read from the wrong offset.
			_objPackBuffer.PackShort(m_lock_arraylen);
			_objPackBuffer.PackByteArray(ref m_lock);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bConType = _objUnpackBuffer.UnPackByte();
			m_bConPos = _objUnpackBuffer.UnPackByte();
			m_lock_arraylen = _objUnpackBuffer.UnPackShort();
			m_lock = new byte[m_lock_arraylen];
			// UnPackByteArray reads m_lock_arraylen bytes from the current position, and the array
			// it returns becomes m_lock.
			m_lock = _objUnpackBuffer.UnPackByteArray(m_lock_arraylen);

			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}



	/// <summary>
	/// The payload is the object id and two position bytes, 4 + 1 + 1 = 6 bytes, so Len is 13.
	/// </summary>
	public class CMD_MOSAIC_AVAILCS  : ProtocolHead
	{
		
		public uint m_dwObjectID;
		public byte m_bConType;					//宝石位置信息
		public byte m_bConPos;					//宝石位置信息
		
		public CMD_MOSAIC_AVAILCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bConType);
			_objPackBuffer.PackByte(m_bConPos);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bConType = _objUnpackBuffer.UnPackByte();
			m_bConPos = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	
	/// <summary>
	/// The result byte comes first, then the same id and position fields as CMD_MOSAIC_AVAILCS,
	/// then a count byte: 8 payload bytes and Len 15.
	/// </summary>
	public class CMD_MOSAIC_AVAILSC  : ProtocolHead
	{
		
		public byte m_cResult;
		public uint m_dwObjectID;
		public byte m_bConType;					//宝石位置信息
		public byte m_bConPos;					//宝石位置信息
		public byte m_availCount;
		
		public CMD_MOSAIC_AVAILSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_cResult);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bConType);
			_objPackBuffer.PackByte(m_bConPos);
			_objPackBuffer.PackByte(m_availCount);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
	    	// The result byte has to be read first here, because Encode packs it before the object
	    	// id.
	    	m_cResult = _objUnpackBuffer.UnPackByte();
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bConType = _objUnpackBuffer.UnPackByte();
			m_bConPos = _objUnpackBuffer.UnPackByte();
			m_availCount = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is the object id followed by three position bytes, 7 bytes in all, so Len is 14.
	/// </summary>
	public class CMD_MOSAIC_PLACECS  : ProtocolHead
	{
		public uint m_dwObjectID;
		public byte m_bWearConPos;				//装备的身体部位
		public byte m_bMosaicPos;				//孔位置信息
		public byte m_bBagConPos;				//宝石位置
		
		
		public CMD_MOSAIC_PLACECS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bWearConPos);
			_objPackBuffer.PackByte(m_bMosaicPos);
			_objPackBuffer.PackByte(m_bBagConPos);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bWearConPos = _objUnpackBuffer.UnPackByte();
			m_bMosaicPos = _objUnpackBuffer.UnPackByte();
			m_bBagConPos = _objUnpackBuffer.UnPackByte();

			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}



	/// <summary>
	/// The whole payload is one result byte.
	/// </summary>
	public class CMD_MOSAIC_PLACESC  : ProtocolHead
	{
		public byte m_cResult;
		
		public CMD_MOSAIC_PLACESC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_cResult);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
	    	m_cResult = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is a uint base id and a one-byte flag, 5 bytes, so Len is 12.
	/// </summary>
	public class CMD_MOSAIC_EXCHANGESTONECS  : ProtocolHead
	{
		public uint m_dwBaseID;					//宝石底材
		public byte m_cFullExchange;			//满格兑换0否1是
		
		public CMD_MOSAIC_EXCHANGESTONECS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			// The base id keeps its bits through the int cast and is restored by the (uint) cast
			// in Decode.
			_objPackBuffer.PackInt((int)m_dwBaseID);
			_objPackBuffer.PackByte(m_cFullExchange);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwBaseID = (uint)_objUnpackBuffer.UnPackInt();
			m_cFullExchange = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The whole payload is one result byte.
	/// </summary>
	public class CMD_MOSAIC_EXCHANGESTONESC  : ProtocolHead
	{
		public byte m_cResult;
		
		public CMD_MOSAIC_EXCHANGESTONESC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_cResult);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
	    	m_cResult = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is a single uint base id, 4 bytes, so Len is 11.
	/// </summary>
	public class CMD_MOSAIC_UPGRADESTONECS  : ProtocolHead
	{
		public uint m_dwBaseID;					//宝石底材
		
		public CMD_MOSAIC_UPGRADESTONECS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwBaseID);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwBaseID = (uint)_objUnpackBuffer.UnPackInt();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}



	/// <summary>
	/// The whole payload is one result byte; Decode returns 1 if UnPackByte uses one byte.
	/// </summary>
	public class CMD_MOSAIC_UPGRADESTONESC  : ProtocolHead
	{
		public byte m_cResult;
		
		public CMD_MOSAIC_UPGRADESTONESC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_cResult);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
	    	m_cResult = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	/// <summary>
	/// The payload is one uint gold amount sent as an int. Amounts above int.MaxValue go out
	/// negative and come back through the uint cast.
	/// </summary>
	public class CMD_EQUIP_FORGE_COOLDOWNCS  : ProtocolHead
	{
		public uint m_dwCostGold;
		
		public CMD_EQUIP_FORGE_COOLDOWNCS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwCostGold);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwCostGold = (uint)_objUnpackBuffer.UnPackInt();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}

	/// <summary>
	/// The payload is a result byte and then the gold uint, 5 bytes, so Len is 12; the result byte
	/// must stay first in both methods.
	/// </summary>
	public class CMD_EQUIP_FORGE_COOLDOWNSC  : ProtocolHead
	{
		public byte m_bResult;
		public uint m_dwCostGold;
		
		public CMD_EQUIP_FORGE_COOLDOWNSC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bResult);
			_objPackBuffer.PackInt((int)m_dwCostGold);
			
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_bResult = _objUnpackBuffer.UnPackByte();
			m_dwCostGold = (uint)_objUnpackBuffer.UnPackInt();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	/// <summary>
	/// The payload is the object id, two position bytes, and a stone-count byte: 4 + 1 + 1 + 1 = 7
	/// bytes, so Len is 14.
	/// </summary>
	public class CMD_EQUIP_REFINECS  : ProtocolHead
	{
		public uint m_dwObjectID;				//精炼装备ID
		public byte m_bConType;					//精炼装备位置
		public byte m_bConPos;					//精炼装备位置
		public byte m_bUseRefineStone;			//精炼石用量
		
		public CMD_EQUIP_REFINECS()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bConType);
			_objPackBuffer.PackByte(m_bConPos);
			_objPackBuffer.PackByte(m_bUseRefineStone);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bConType = _objUnpackBuffer.UnPackByte();
			m_bConPos = _objUnpackBuffer.UnPackByte();
			m_bUseRefineStone = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
	/// <summary>
	/// The payload starts with the result byte and then repeats the id and the two position bytes
	/// from CMD_EQUIP_REFINECS, without the stone count: 7 bytes in all.
	/// </summary>
	public class CMD_EQUIP_REFINESC  : ProtocolHead
	{
		public byte m_bResult;
		public uint m_dwObjectID;				//精炼装备ID
		public byte m_bConType;					//精炼装备位置
		public byte m_bConPos;					//精炼装备位置
		
		public CMD_EQUIP_REFINESC()
	    {
	    }
	    
	    public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex)
	    {
			TPackBuffer _objPackBuffer = new TPackBuffer(ref buffer,buffersize,startIndex + 7);
			_objPackBuffer.PackByte(m_bResult);
			_objPackBuffer.PackInt((int)m_dwObjectID);
			_objPackBuffer.PackByte(m_bConType);
			_objPackBuffer.PackByte(m_bConPos);
			
			buffersize = _objPackBuffer.GetSize();
			Len = (ushort)(buffersize + 7);
			int startIndexHead = 7;
			buffersize = buffersize + 7;
			base.Encode(ref buffer,ref startIndexHead,0);
	    }
	    
	    public override int Decode(ref byte[] buffer, int startIndex,int tailIndex)
	    {
	    	TUnpackBuffer _objUnpackBuffer = new TUnpackBuffer(ref buffer,startIndex + 7,tailIndex);
	    	// The read order has to stay result, id, type, position, matching the pack order in
	    	// Encode above.
	    	m_bResult = _objUnpackBuffer.UnPackByte();
			m_dwObjectID = (uint)_objUnpackBuffer.UnPackInt();
			m_bConType = _objUnpackBuffer.UnPackByte();
			m_bConPos = _objUnpackBuffer.UnPackByte();
			
			int datalength	= _objUnpackBuffer.GetSize();
			Len = (ushort)(datalength + 7);
			int startIndexHead = 7;
			
			base.Decode(ref buffer,0,startIndexHead);
			return datalength;
	    }
	}
}
