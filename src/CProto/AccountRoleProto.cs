/*
 * Message classes that each turn a set of public fields into bytes and back, all with one layout:
 * a 7-byte head handled by ProtocolHead, then the body fields in the order they are declared.
 * Encode opens a TPackBuffer 7 bytes past startIndex and writes the body. Nested AccountInfo,
 * RoleBase, BarrackBuddyBase and NPCName values get the shared buffer at the current cursor, and
 * the cursor then moves by the size they report. Only after the body is done does Encode set Len
 * and have the base class write the head. Decode mirrors this with TUnpackBuffer, reading each
 * variable-length part as a 16-bit count followed by that many items, and reads the head last.
 * Reads and writes are positional, so within a class Encode and Decode must keep the same field
 * order.
 */
namespace CProto {
/// <summary>
/// Body layout in order: result short, key count and bytes, IV count and bytes, a flag byte, two
/// counted name byte arrays, a job byte, a nested AccountInfo, a counted login message and a 32-bit
/// id. Any field added here must be placed at the same position in both Encode and Decode.
/// </summary>
public class CMD_ALOGINSC : ProtocolHead {
	public short m_nResult;
	/// <summary>
	/// Count that precedes m_szKey on the wire. Decode reads exactly this many bytes, so it must
	/// equal the number of bytes PackByteArray writes for m_szKey, or every field after the key is
	/// read from the wrong offset.
	/// </summary>
	public short m_szKey_arraylen;
	public byte[] m_szKey;
	public short m_szIV_arraylen;
	public byte[] m_szIV;
	public byte m_bNew;
	public short m_szMaleName_arraylen;
	public byte[] m_szMaleName;
	public short m_szFemaleName_arraylen;
	public byte[] m_szFemaleName;
	public byte m_bJob;
	public AccountInfo m_stAccountInfo;
	public short m_szLoginMsg_arraylen;
	public byte[] m_szLoginMsg;
	/// <summary>
	/// Held unsigned but written and read as a signed int, and the two casts undo each other. For
	/// example, 3000000000 is packed as -1294967296 and decoded back to 3000000000.
	/// </summary>
	public uint m_dwGUID;
	public CMD_ALOGINSC(){
	}
	/// <summary>
	/// On entry buffersize is the space the caller offers; on return it holds the body size plus
	/// the 7 head bytes, which is the full length to send. Len is set from the same sum before the
	/// head is written.
	/// </summary>
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		// The body cursor starts 7 bytes after startIndex so that the head can be filled in
		// afterwards without moving the body.
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort(m_nResult);
		packbuffer.PackShort(m_szKey_arraylen);
		packbuffer.PackByteArray(ref m_szKey);
		packbuffer.PackShort(m_szIV_arraylen);
		packbuffer.PackByteArray(ref m_szIV);
		packbuffer.PackByte(m_bNew);
		packbuffer.PackShort(m_szMaleName_arraylen);
		packbuffer.PackByteArray(ref m_szMaleName);
		packbuffer.PackShort(m_szFemaleName_arraylen);
		packbuffer.PackByteArray(ref m_szFemaleName);
		packbuffer.PackByte(m_bJob);
		// A nested value writes itself straight into the shared buffer, starting at the packer's
		// current position.
		int __pointOffset=packbuffer.GetCurrentPosition();
		// The nested Encode is offered whatever room remains. If buffersize is 256 and the cursor
		// stands at 40, it gets 216. It returns through the same ref variable the number of bytes
		// it actually used.
		int offsetsize_m_stAccountInfo=buffersize-__pointOffset;
		m_stAccountInfo.Encode(ref buffer,ref offsetsize_m_stAccountInfo,__pointOffset);
		// Advances this packer past the bytes the nested Encode wrote. Without this step the login
		// message count would be written over the start of the account data.
		packbuffer.SetPointOffset(offsetsize_m_stAccountInfo);
		packbuffer.PackShort(m_szLoginMsg_arraylen);
		packbuffer.PackByteArray(ref m_szLoginMsg);
		packbuffer.PackInt((int)m_dwGUID);
		// GetSize gives the body size only; the head is added on the next lines.
		buffersize=packbuffer.GetSize();
		// Len is a ushort, so a body past 65528 bytes wraps. A 65530-byte body gives 65537, stored
		// as 1.
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		// The head goes in last because Len is known only once the body is packed. It is encoded
		// from buffer index 0 with a size of 7, which is the gap left before the body.
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	/// <summary>
	/// Reads the body from startIndex+7 up to tailIndex, filling every field in the order Encode
	/// wrote them. It returns the body size without the 7 head bytes, unlike Encode, which reports
	/// the size with them.
	/// </summary>
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=unPackbuffer.UnPackShort();
		m_szKey_arraylen=unPackbuffer.UnPackShort();
		// The count comes off the wire as a signed short, so a negative value makes this
		// allocation throw OverflowException before any key bytes are read. The array built here
		// is then replaced by the one UnPackByteArray returns.
		m_szKey=new byte[(int)m_szKey_arraylen];
		m_szKey=unPackbuffer.UnPackByteArray(m_szKey_arraylen);
		m_szIV_arraylen=unPackbuffer.UnPackShort();
		m_szIV=new byte[(int)m_szIV_arraylen];
		m_szIV=unPackbuffer.UnPackByteArray(m_szIV_arraylen);
		m_bNew=unPackbuffer.UnPackByte();
		m_szMaleName_arraylen=unPackbuffer.UnPackShort();
		m_szMaleName=new byte[(int)m_szMaleName_arraylen];
		m_szMaleName=unPackbuffer.UnPackByteArray(m_szMaleName_arraylen);
		m_szFemaleName_arraylen=unPackbuffer.UnPackShort();
		m_szFemaleName=new byte[(int)m_szFemaleName_arraylen];
		m_szFemaleName=unPackbuffer.UnPackByteArray(m_szFemaleName_arraylen);
		m_bJob=unPackbuffer.UnPackByte();
		// A new AccountInfo is created on every decode, so no state from an earlier message
		// carries over.
		m_stAccountInfo=new AccountInfo();
		int __pointOffset=unPackbuffer.GetCurrentPosition();
		// The nested Decode reads from the shared buffer at the current cursor and reports how
		// many bytes it consumed.
		int __decsize_m_stAccountInfo = m_stAccountInfo.Decode(ref buffer,__pointOffset,tailIndex);
		// Skips the unpacker past the account data, so that the next short read is the login
		// message count and not a byte inside AccountInfo.
		unPackbuffer.SetPointOffset(__decsize_m_stAccountInfo);
		m_szLoginMsg_arraylen=unPackbuffer.UnPackShort();
		m_szLoginMsg=new byte[(int)m_szLoginMsg_arraylen];
		m_szLoginMsg=unPackbuffer.UnPackByteArray(m_szLoginMsg_arraylen);
		m_dwGUID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		// Len is rebuilt from the decoded body size plus 7, the same rule Encode uses.
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		// The head is read from index 0 after the body, using the same 7-byte span Encode
		// reserved.
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body layout: one nested RoleBase, then a counted list of RoleBase values, then a counted list of
/// BarrackBuddyBase values. Each list is written as a short count followed by the elements back to
/// back.
/// </summary>
public class CMD_ROLE_INFOSC : ProtocolHead {
	public RoleBase m_stMasterData;
	public short m_astTeamBuddyData_arraylen;
	public RoleBase[] m_astTeamBuddyData;
	public short m_astBarrackBuddyData_arraylen;
	public BarrackBuddyBase[] m_astBarrackBuddyData;
	public CMD_ROLE_INFOSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		// No scalar comes first here, so the cursor is still at startIndex+7 when the nested
		// RoleBase is placed.
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		int __pointOffset=packbuffer.GetCurrentPosition();
		int offsetsize_m_stMasterData=buffersize-__pointOffset;
		m_stMasterData.Encode(ref buffer,ref offsetsize_m_stMasterData,__pointOffset);
		packbuffer.SetPointOffset(offsetsize_m_stMasterData);
		// The count is written from the length field, not from the array itself. The loop below
		// indexes the array up to this count, so a count larger than the array throws
		// IndexOutOfRangeException. A smaller count sends only the leading elements.
		packbuffer.PackShort(m_astTeamBuddyData_arraylen);
		int i_m_astTeamBuddyData;
		for(i_m_astTeamBuddyData=0;i_m_astTeamBuddyData<m_astTeamBuddyData_arraylen;i_m_astTeamBuddyData++){
			RoleBase teamBuddyData=m_astTeamBuddyData[i_m_astTeamBuddyData];
			int __teamBuddyOffset=packbuffer.GetCurrentPosition();
			// Each element is offered the room left at its own start. If buffersize is 512 and
			// this element begins at 300, it may use 212 bytes.
			int offsetsize_m_astTeamBuddyData=buffersize-__teamBuddyOffset;
			teamBuddyData.Encode(ref buffer,ref offsetsize_m_astTeamBuddyData,__teamBuddyOffset);
			// Moving the cursor by each element's reported size packs the elements with no gaps,
			// which the decode loop depends on.
			packbuffer.SetPointOffset(offsetsize_m_astTeamBuddyData);
		}
		// The second list's count follows straight after the last team element, so the team loop
		// must have advanced the cursor fully first.
		packbuffer.PackShort(m_astBarrackBuddyData_arraylen);
		int i_m_astBarrackBuddyData;
		for(i_m_astBarrackBuddyData=0;i_m_astBarrackBuddyData<m_astBarrackBuddyData_arraylen;i_m_astBarrackBuddyData++){
			BarrackBuddyBase barrackBuddyData=m_astBarrackBuddyData[i_m_astBarrackBuddyData];
			int __barrackBuddyOffset=packbuffer.GetCurrentPosition();
			int offsetsize_m_astBarrackBuddyData=buffersize-__barrackBuddyOffset;
			barrackBuddyData.Encode(ref buffer,ref offsetsize_m_astBarrackBuddyData,__barrackBuddyOffset);
			packbuffer.SetPointOffset(offsetsize_m_astBarrackBuddyData);
		}
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_stMasterData=new RoleBase();
		int __pointOffset=unPackbuffer.GetCurrentPosition();
		int __decsize_m_stMasterData = m_stMasterData.Decode(ref buffer,__pointOffset,tailIndex);
		unPackbuffer.SetPointOffset(__decsize_m_stMasterData);
		m_astTeamBuddyData_arraylen=unPackbuffer.UnPackShort();
		// A count of zero yields an empty array and the loop does not run. A negative count throws
		// here, as with byte arrays.
		m_astTeamBuddyData=new RoleBase[(int)m_astTeamBuddyData_arraylen];
		int i_decsize_m_astTeamBuddyData;
		for(i_decsize_m_astTeamBuddyData=0;i_decsize_m_astTeamBuddyData<m_astTeamBuddyData_arraylen;i_decsize_m_astTeamBuddyData++){
			int __teamBuddyOffset=unPackbuffer.GetCurrentPosition();
			RoleBase teamBuddyData=new RoleBase();
			// Each element decodes from wherever the previous one ended. If one element misreports
			// its size, every later element and the barrack count are read from shifted positions.
			int __decsize_m_astTeamBuddyData = teamBuddyData.Decode(ref buffer,__teamBuddyOffset,tailIndex);
			unPackbuffer.SetPointOffset(__decsize_m_astTeamBuddyData);
			m_astTeamBuddyData[i_decsize_m_astTeamBuddyData]=teamBuddyData;
		}
		m_astBarrackBuddyData_arraylen=unPackbuffer.UnPackShort();
		m_astBarrackBuddyData=new BarrackBuddyBase[(int)m_astBarrackBuddyData_arraylen];
		int i_decsize_m_astBarrackBuddyData;
		for(i_decsize_m_astBarrackBuddyData=0;i_decsize_m_astBarrackBuddyData<m_astBarrackBuddyData_arraylen;i_decsize_m_astBarrackBuddyData++){
			int __barrackBuddyOffset=unPackbuffer.GetCurrentPosition();
			BarrackBuddyBase barrackBuddyData=new BarrackBuddyBase();
			int __decsize_m_astBarrackBuddyData = barrackBuddyData.Decode(ref buffer,__barrackBuddyOffset,tailIndex);
			unPackbuffer.SetPointOffset(__decsize_m_astBarrackBuddyData);
			m_astBarrackBuddyData[i_decsize_m_astBarrackBuddyData]=barrackBuddyData;
		}
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body: a short count followed by that many NPCName values packed back to back.
/// </summary>
public class CMD_ALOGIN_FINSC : ProtocolHead {
	public short m_NPCInfo_arraylen;
	public NPCName[] m_NPCInfo;
	public CMD_ALOGIN_FINSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		// m_NPCInfo_arraylen must not exceed m_NPCInfo.Length, because the loop below indexes the
		// array up to this count.
		packbuffer.PackShort(m_NPCInfo_arraylen);
		int i_m_NPCInfo;
		for(i_m_NPCInfo=0;i_m_NPCInfo<m_NPCInfo_arraylen;i_m_NPCInfo++){
			NPCName npcInfo=m_NPCInfo[i_m_NPCInfo];
			int __pointOffset=packbuffer.GetCurrentPosition();
			int offsetsize_m_NPCInfo=buffersize-__pointOffset;
			npcInfo.Encode(ref buffer,ref offsetsize_m_NPCInfo,__pointOffset);
			packbuffer.SetPointOffset(offsetsize_m_NPCInfo);
		}
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_NPCInfo_arraylen=unPackbuffer.UnPackShort();
		// The array is sized from the wire count before any element is read, and each slot is
		// filled with a freshly decoded NPCName.
		m_NPCInfo=new NPCName[(int)m_NPCInfo_arraylen];
		int i_decsize_m_NPCInfo;
		for(i_decsize_m_NPCInfo=0;i_decsize_m_NPCInfo<m_NPCInfo_arraylen;i_decsize_m_NPCInfo++){
			int __pointOffset=unPackbuffer.GetCurrentPosition();
			NPCName npcInfo=new NPCName();
			int __decsize_m_NPCInfo = npcInfo.Decode(ref buffer,__pointOffset,tailIndex);
			// The cursor moves by each element's decoded size, so the next element starts exactly
			// where this one ended.
			unPackbuffer.SetPointOffset(__decsize_m_NPCInfo);
			m_NPCInfo[i_decsize_m_NPCInfo]=npcInfo;
		}
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body: a 32-bit id, then a counted name byte array.
/// </summary>
public class CMD_NEWROLECS : ProtocolHead {
	public uint m_dwRoleBaseID;
	public short m_szName_arraylen;
	public byte[] m_szName;
	public CMD_NEWROLECS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		// The unsigned id is written through an int cast, and Decode casts it back, so every uint
		// value survives the round trip.
		packbuffer.PackInt((int)m_dwRoleBaseID);
		packbuffer.PackShort(m_szName_arraylen);
		// The name count on the previous line must match what PackByteArray writes for m_szName,
		// because Decode reads exactly that count of bytes.
		packbuffer.PackByteArray(ref m_szName);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_dwRoleBaseID=(uint)unPackbuffer.UnPackInt();
		m_szName_arraylen=unPackbuffer.UnPackShort();
		m_szName=new byte[(int)m_szName_arraylen];
		m_szName=unPackbuffer.UnPackByteArray(m_szName_arraylen);
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 16-bit result. The cast pair keeps unsigned values above 32767 intact: 40000 is
/// packed as -25536 and read back as 40000.
/// </summary>
public class CMD_NEWROLESC : ProtocolHead {
	public ushort m_nResult;
	public CMD_NEWROLESC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nResult);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 32-bit id carried as a signed int on the wire.
/// </summary>
public class CMD_DEL_TMPROLECS : ProtocolHead {
	public uint m_RoleID;
	public CMD_DEL_TMPROLECS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackInt((int)m_RoleID);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_RoleID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Same body layout as CMD_DEL_TMPROLECS, one 32-bit id, so the two differ only in their class
/// type.
/// </summary>
public class CMD_DEL_TMPROLESC : ProtocolHead {
	public uint m_RoleID;
	public CMD_DEL_TMPROLESC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackInt((int)m_RoleID);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_RoleID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 32-bit id. If GetSize reports 4 for it, Len becomes 11 and Encode returns 11
/// through buffersize.
/// </summary>
public class CMD_DELROLECS : ProtocolHead {
	public uint m_RoleID;
	public CMD_DELROLECS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackInt((int)m_RoleID);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_RoleID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single unsigned 16-bit result, packed through a short cast and restored by a ushort
/// cast in Decode.
/// </summary>
public class CMD_DELROLESC : ProtocolHead {
	public ushort m_nResult;
	public CMD_DELROLESC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nResult);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is one 32-bit id, packed as a signed int and cast back to uint on decode.
/// </summary>
public class CMD_CHOOSE_COUNTRYCS : ProtocolHead {
	public uint m_dwCountryID;
	public CMD_CHOOSE_COUNTRYCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackInt((int)m_dwCountryID);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_dwCountryID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 16-bit result, laid out exactly like the other result-only classes in this
/// file.
/// </summary>
public class CMD_CHOOSE_COUNTRYSC : ProtocolHead {
	public ushort m_nResult;
	public CMD_CHOOSE_COUNTRYSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nResult);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single byte, the smallest body here. If GetSize reports 1, Len is 8.
/// </summary>
public class CMD_RAND_ROLE_NAMECS : ProtocolHead {
	public byte m_bSex;
	public CMD_RAND_ROLE_NAMECS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackByte(m_bSex);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_bSex=unPackbuffer.UnPackByte();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body: a short count, then the name bytes. Decode reads exactly that count, so the count must
/// match the array that Encode packs.
/// </summary>
public class CMD_RAND_ROLE_NAMESC : ProtocolHead {
	public short m_szName_arraylen;
	public byte[] m_szName;
	public CMD_RAND_ROLE_NAMESC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort(m_szName_arraylen);
		packbuffer.PackByteArray(ref m_szName);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_szName_arraylen=unPackbuffer.UnPackShort();
		// A zero count gives an empty name, and a negative count throws before anything else is
		// read.
		m_szName=new byte[(int)m_szName_arraylen];
		m_szName=unPackbuffer.UnPackByteArray(m_szName_arraylen);
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 32-bit id written through an int cast.
/// </summary>
public class CMD_ALOGOUTCS : ProtocolHead {
	public uint m_RoleID;
	public CMD_ALOGOUTCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackInt((int)m_RoleID);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_RoleID=(uint)unPackbuffer.UnPackInt();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single byte, written and read without any cast.
/// </summary>
public class CMD_ALOGOUTSC : ProtocolHead {
	public byte m_bReason;
	public CMD_ALOGOUTSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackByte(m_bReason);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_bReason=unPackbuffer.UnPackByte();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is one 16-bit sequence value, carried as a signed short on the wire and restored as
/// unsigned.
/// </summary>
public class CMD_PINGCS : ProtocolHead {
	public ushort m_nSeq;
	public CMD_PINGCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nSeq);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nSeq=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Same layout as CMD_PINGCS, so a decoded m_nSeq from one can be copied into the other and sent
/// back unchanged.
/// </summary>
public class CMD_PINGSC : ProtocolHead {
	public ushort m_nSeq;
	public CMD_PINGSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nSeq);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nSeq=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is one unsigned 16-bit sequence value, the same layout as CMD_PINGCS.
/// </summary>
public class CMD_CHATPINGCS : ProtocolHead {
	public ushort m_nSeq;
	public CMD_CHATPINGCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nSeq);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nSeq=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Same single-short layout as CMD_CHATPINGCS, and the ushort round trip through short keeps values
/// above 32767 unchanged.
/// </summary>
public class CMD_CHATPINGSC : ProtocolHead {
	public ushort m_nSeq;
	public CMD_CHATPINGSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nSeq);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nSeq=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body: a short count followed by the phone bytes. Decode allocates and reads from this count
/// alone.
/// </summary>
public class CMD_REG_PHONECS : ProtocolHead {
	public short m_szPhone_arraylen;
	public byte[] m_szPhone;
	public CMD_REG_PHONECS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort(m_szPhone_arraylen);
		packbuffer.PackByteArray(ref m_szPhone);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_szPhone_arraylen=unPackbuffer.UnPackShort();
		m_szPhone=new byte[(int)m_szPhone_arraylen];
		m_szPhone=unPackbuffer.UnPackByteArray(m_szPhone_arraylen);
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single unsigned 16-bit result, packed through a short cast.
/// </summary>
public class CMD_REG_PHONESC : ProtocolHead {
	public ushort m_nResult;
	public CMD_REG_PHONESC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nResult);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body: a short count followed by that many bytes. The count must equal the bytes packed, or the
/// unpacker stops at the wrong place.
/// </summary>
public class CMD_REG_PHONE_AUTHCS : ProtocolHead {
	public short m_szPhoneAuth_arraylen;
	public byte[] m_szPhoneAuth;
	public CMD_REG_PHONE_AUTHCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort(m_szPhoneAuth_arraylen);
		packbuffer.PackByteArray(ref m_szPhoneAuth);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_szPhoneAuth_arraylen=unPackbuffer.UnPackShort();
		m_szPhoneAuth=new byte[(int)m_szPhoneAuth_arraylen];
		m_szPhoneAuth=unPackbuffer.UnPackByteArray(m_szPhoneAuth_arraylen);
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// Body is a single 16-bit result, cast to short for packing and back to ushort on decode.
/// </summary>
public class CMD_REG_PHONE_AUTHSC : ProtocolHead {
	public ushort m_nResult;
	public CMD_REG_PHONE_AUTHSC(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		packbuffer.PackShort((short)m_nResult);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		m_nResult=(ushort)unPackbuffer.UnPackShort();
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

/// <summary>
/// The body is only a nested AccountInfo, so its encoded size is the entire body size that Len is
/// computed from.
/// </summary>
public class CMD_SET_MODIFYCS : ProtocolHead {
	public AccountInfo m_stSetting;
	public CMD_SET_MODIFYCS(){
	}
	public override void Encode(ref byte[] buffer,ref int buffersize,int startIndex){
		Protocol.TPackBuffer packbuffer=new Protocol.TPackBuffer(ref buffer,buffersize,startIndex+7);
		int __pointOffset=packbuffer.GetCurrentPosition();
		int offsetsize_m_stSetting=buffersize-__pointOffset;
		// The nested value is given the room from the cursor to buffersize and writes back the
		// bytes it used, which then become the body size.
		m_stSetting.Encode(ref buffer,ref offsetsize_m_stSetting,__pointOffset);
		packbuffer.SetPointOffset(offsetsize_m_stSetting);
		buffersize=packbuffer.GetSize();
		Len=(ushort)(buffersize+7);
		int _tmppos_=7;
		buffersize=buffersize+7;
		base.Encode(ref buffer,ref _tmppos_,0);
	}
	
	public override int Decode(ref byte[] buffer,int startIndex,int tailIndex){
		Protocol.TUnpackBuffer unPackbuffer=new Protocol.TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
		// A new AccountInfo replaces any earlier m_stSetting, and its decoded size moves the
		// cursor so that GetSize counts it as the body.
		m_stSetting=new AccountInfo();
		int __pointOffset=unPackbuffer.GetCurrentPosition();
		int __decsize_m_stSetting = m_stSetting.Decode(ref buffer,__pointOffset,tailIndex);
		unPackbuffer.SetPointOffset(__decsize_m_stSetting);
		int __SizeDec__ = unPackbuffer.GetSize();
		Len=(ushort)(__SizeDec__+7);
		int _tmpStartPos_=7;
		base.Decode(ref buffer,0,_tmpStartPos_);
		return __SizeDec__;
	}
}

}
