/*
 * Defines network messages that turn a fixed set of public fields into bytes and back, each built
 * on ProtocolHead. Every Encode opens a TPackBuffer 7 bytes past startIndex and packs the fields
 * in declaration order, some only under a condition. It then turns buffersize into the body size,
 * sets Len to body plus 7 and calls base.Encode last. Every Decode reads the same fields in the
 * same order from startIndex plus 7, sets Len the same way, calls base.Decode and returns the body
 * size. Arrays travel as a short count followed by the elements, and nested RobRole and Formation
 * records are coded in place by their own Encode and Decode. Nothing but these paired methods ties
 * writer and reader together, so a change to field order or type in one method has to be made in
 * the other.
 */
using System;
using CProto;

namespace CProto
{
	/// <summary>
	/// The body is a short count followed by that many RobRole records placed back to back. The
	/// count field, not m_arrList.Length, decides how many records are written.
	/// </summary>
	public class CMD_ROB_REFRESH_LISTSC : ProtocolHead
	{ 
		/// <summary>
		/// Before Encode, this must not exceed m_arrList.Length, or indexing m_arrList throws
		/// IndexOutOfRangeException. A zero or negative value writes no records.
		/// </summary>
		public short	m_arrList_arraylen;
		public RobRole[]	m_arrList;

		public CMD_ROB_REFRESH_LISTSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			// The 7 bytes from startIndex to startIndex+7 are left for the header. At this point
			// buffersize is the capacity the caller passed in, not a result.
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackShort(m_arrList_arraylen);
			for ( int i=0 ; i<m_arrList_arraylen ; i++ )
			{
				RobRole tmpm_arrList = m_arrList[i];
				// s1 starts as the room left between the current write position and buffersize.
				// RobRole.Encode receives it by ref, and whatever it leaves in s1 goes to
				// SetPointOffset so that packing continues after the nested record.
				int p1 = pack.GetCurrentPosition();
				int s1 = buffersize - p1;
				tmpm_arrList.Encode( ref buffer , ref s1 , p1 );
				pack.SetPointOffset( s1 );
			}
			
			// From here on, buffersize no longer means capacity. It holds the body size the packer
			// reports, for example 40.
			buffersize = pack.GetSize();

			// Len counts header and body, so a 40-byte body gives 47. The UInt16 cast wraps above
			// 65535, so a 65530-byte body gives a Len of 1.
			Len	= (UInt16)(buffersize + 7);

			// After this step the caller's buffersize is the full message length, 47 in the
			// example above, while startIndex2 carries the header size into the base call.
			int startIndex2	= 7;
			buffersize	+= 7;

			// Called last, once Len holds its final value.
			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			// The body is read from startIndex+7 up to tailIndex, skipping the header bytes.
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_arrList_arraylen = unpack.UnPackShort();
			// A negative count from the wire makes this allocation throw OverflowException. A
			// count of zero gives an empty array and reads no records.
			m_arrList = new RobRole[m_arrList_arraylen];
			for ( int i=0 ; i<m_arrList_arraylen ; i++ )
			{
				// Each RobRole decodes from the current read position. The count it returns goes
				// to SetPointOffset so that the next record starts right after it.
				int p1 = unpack.GetCurrentPosition();
				RobRole tmpm_arrList = new RobRole();
				int s1 = tmpm_arrList.Decode ( ref buffer , p1 , tailIndex );
				unpack.SetPointOffset( s1 );
				m_arrList[i] = tmpm_arrList;
			}

			// The returned size covers the body only. Len adds the 7 header bytes.
			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			// Called after the body has been read, with the fixed arguments 0 and 7, which do not
			// depend on startIndex.
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is two Int32 values, m_dwRoleID then m_dwFakeRole, and Decode must read them in
	/// that order.
	/// </summary>
	public class CMD_ROB_FIGHTCS : ProtocolHead
	{ 
		public Int32	m_dwRoleID;
		public Int32	m_dwFakeRole;

		public CMD_ROB_FIGHTCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwRoleID);
			pack.PackInt(m_dwFakeRole);
			
			// If the packer reports 8 bytes here, Len becomes 15 and the caller gets a buffersize
			// of 15 back.
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwRoleID	= unpack.UnPackInt();
		m_dwFakeRole	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// Each of the three fields, m_dwWin, m_dwGemType and m_dwRobCnt, travels as an Int32 in that
	/// order.
	/// </summary>
	public class CMD_ROB_FIGHTSC : ProtocolHead
	{ 
		public Int32	m_dwWin;
		public UInt32	m_dwGemType;
		public Int32	m_dwRobCnt;

		public CMD_ROB_FIGHTSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwWin);
			// The unsigned gem type is cast to Int32 for packing. In an unchecked context the bit
			// pattern is kept, so 4294967295 goes out as -1.
			pack.PackInt((Int32)m_dwGemType);
			pack.PackInt(m_dwRobCnt);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwWin	= unpack.UnPackInt();
			// Casting back restores the unsigned value, so a -1 read here becomes 4294967295
			// again.
			m_dwGemType	= (UInt32)unpack.UnPackInt();
			m_dwRobCnt	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The byte layout is identical to CMD_ROB_FIGHTSC, so a body written by one decodes field for
	/// field in the other. Only the class differs.
	/// </summary>
	public class CMD_ROB_FIGHT_RESULTSC : ProtocolHead
	{ 
		public Int32	m_dwWin;
		public UInt32	m_dwGemType;
		public Int32	m_dwRobCnt;

		public CMD_ROB_FIGHT_RESULTSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwWin);
			pack.PackInt((Int32)m_dwGemType);
			pack.PackInt(m_dwRobCnt);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwWin	= unpack.UnPackInt();
			m_dwGemType	= (UInt32)unpack.UnPackInt();
			m_dwRobCnt	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is nine unsigned values in a fixed order. Each is sent as a signed Int32 and cast
	/// back to UInt32 on Decode.
	/// </summary>
	public class CMD_ROB_INFOSC : ProtocolHead
	{ 
		public UInt32	m_dwRobMaxCnt;
		public UInt32	m_dwRobCnt;
		public UInt32	m_dwAddMinite;
		public UInt32	m_dwGemGreenCombine;
		public UInt32	m_dwGemBlueCombine;
		public UInt32	m_dwGemPurpleCombine;
		public UInt32	m_dwGemGoldCombine;
		public UInt32	m_dwGemOrangeCombine;
		public UInt32	m_dwGemRedCombine;

		public CMD_ROB_INFOSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			// The order of these nine writes is the only thing that ties them to the reads in
			// Decode. Inserting or swapping one field shifts every later field.
			pack.PackInt((Int32)m_dwRobMaxCnt);
			pack.PackInt((Int32)m_dwRobCnt);
			pack.PackInt((Int32)m_dwAddMinite);
			pack.PackInt((Int32)m_dwGemGreenCombine);
			pack.PackInt((Int32)m_dwGemBlueCombine);
			pack.PackInt((Int32)m_dwGemPurpleCombine);
			pack.PackInt((Int32)m_dwGemGoldCombine);
			pack.PackInt((Int32)m_dwGemOrangeCombine);
			pack.PackInt((Int32)m_dwGemRedCombine);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwRobMaxCnt	= (UInt32)unpack.UnPackInt();
			m_dwRobCnt	= (UInt32)unpack.UnPackInt();
			m_dwAddMinite	= (UInt32)unpack.UnPackInt();
			m_dwGemGreenCombine	= (UInt32)unpack.UnPackInt();
			m_dwGemBlueCombine	= (UInt32)unpack.UnPackInt();
			m_dwGemPurpleCombine	= (UInt32)unpack.UnPackInt();
			m_dwGemGoldCombine	= (UInt32)unpack.UnPackInt();
			m_dwGemOrangeCombine	= (UInt32)unpack.UnPackInt();
			m_dwGemRedCombine	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is a single Int32, m_dwRoleID.
	/// </summary>
	public class CMD_ROB_GEM_CNTCS : ProtocolHead
	{ 
		public Int32	m_dwRoleID;

		public CMD_ROB_GEM_CNTCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwRoleID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwRoleID	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is six Int32 counts, green through red, in the order written below.
	/// </summary>
	public class CMD_ROB_GEM_CNTSC : ProtocolHead
	{ 
		public Int32	m_dwGreenGemCnt;
		public Int32	m_dwBlueGemCnt;
		public Int32	m_dwPurpleGemCnt;
		public Int32	m_dwGoldGemCnt;
		public Int32	m_dwOrangeGemCnt;
		public Int32	m_dwRedGemCnt;

		public CMD_ROB_GEM_CNTSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwGreenGemCnt);
			pack.PackInt(m_dwBlueGemCnt);
			pack.PackInt(m_dwPurpleGemCnt);
			pack.PackInt(m_dwGoldGemCnt);
			pack.PackInt(m_dwOrangeGemCnt);
			pack.PackInt(m_dwRedGemCnt);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwGreenGemCnt	= unpack.UnPackInt();
			m_dwBlueGemCnt	= unpack.UnPackInt();
			m_dwPurpleGemCnt	= unpack.UnPackInt();
			m_dwGoldGemCnt	= unpack.UnPackInt();
			m_dwOrangeGemCnt	= unpack.UnPackInt();
			m_dwRedGemCnt	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is one gem type, sent as an Int32 through the same unsigned-to-signed cast used in
	/// CMD_ROB_FIGHTSC.
	/// </summary>
	public class CMD_ROB_GEM_COMBINECS : ProtocolHead
	{ 
		public UInt32	m_dwGemType;

		public CMD_ROB_GEM_COMBINECS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt((Int32)m_dwGemType);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwGemType	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is one Int32 result.
	/// </summary>
	public class CMD_ROB_GEM_COMBINESC : ProtocolHead
	{ 
		public Int32	m_dwResult;

		public CMD_ROB_GEM_COMBINESC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwResult);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwResult	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is one formation ID packed as a short.
	/// </summary>
	public class CMD_FORMATION_UPGRADECS : ProtocolHead
	{ 
		public UInt16	m_wFormationID;

		public CMD_FORMATION_UPGRADECS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			// The UInt16 ID is packed as an Int16, so 65535 goes out as -1. The cast back to
			// UInt16 in Decode restores 65535.
			pack.PackShort((Int16)m_wFormationID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_wFormationID	= (UInt16)unpack.UnPackShort();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// Same one-short layout as CMD_FORMATION_UPGRADECS.
	/// </summary>
	public class CMD_FORMATION_APPLYCS : ProtocolHead
	{ 
		public UInt16	m_wFormationID;

		public CMD_FORMATION_APPLYCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackShort((Int16)m_wFormationID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_wFormationID	= (UInt16)unpack.UnPackShort();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The widths are mixed: a short ID, an Int32 role ID, then one byte. Decode reads them with
	/// matching UnPackShort, UnPackInt and UnPackByte calls, so changing the type of a field means
	/// changing both sides.
	/// </summary>
	public class CMD_FORMATION_MODIFYCS : ProtocolHead
	{ 
		public UInt16	m_wFormationID;
		public UInt32	m_dwRoleID;
		public Byte	m_bModifyToLoc;

		public CMD_FORMATION_MODIFYCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackShort((Int16)m_wFormationID);
			pack.PackInt((Int32)m_dwRoleID);
			pack.PackByte(m_bModifyToLoc);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_wFormationID	= (UInt16)unpack.UnPackShort();
			m_dwRoleID	= (UInt32)unpack.UnPackInt();
			m_bModifyToLoc	= unpack.UnPackByte();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body holds the user ID, a short byte count, the command bytes, then two Int32
	/// parameters.
	/// </summary>
	public class CMD_GMCS : ProtocolHead
	{ 
		public UInt32	m_dwUserID;
		/// <summary>
		/// This count is packed ahead of m_szCmd and is not derived from m_szCmd.Length. Whoever
		/// fills the message has to keep it equal to the real length.
		/// </summary>
		public Int16	m_szCmd_arraylen;
		public Byte[]	m_szCmd;
		public Int32	m_dwPara1;
		public Int32	m_dwPara2;

		public CMD_GMCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt((Int32)m_dwUserID);
			pack.PackShort(m_szCmd_arraylen);
			// At this point Decode reads back m_szCmd_arraylen bytes, so the count packed above
			// has to match what this call writes. Otherwise m_dwPara1 and m_dwPara2 are read from
			// the wrong place.
			pack.PackByteArray( ref m_szCmd);
			pack.PackInt(m_dwPara1);
			pack.PackInt(m_dwPara2);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwUserID	= (UInt32)unpack.UnPackInt();
			// The count is read first and then passed to UnPackByteArray. A negative count throws
			// at the array allocation below.
			m_szCmd_arraylen = unpack.UnPackShort();
			m_szCmd = new Byte[m_szCmd_arraylen];
			m_szCmd = unpack.UnPackByteArray(m_szCmd_arraylen);
		m_dwPara1	= unpack.UnPackInt();
		m_dwPara2	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// This is a tagged message. m_wInfoReason is always packed first and decides which other
	/// fields follow; fields that belong to other reasons are neither written nor read.
	/// </summary>
	public class CMD_FORMATION_INFOSC : ProtocolHead
	{ 
		/// <summary>
		/// Each value selects fields as follows. 0 sends the active formation ID and the formation
		/// list. 1 sends the opened formation ID and its name. 2 sends the upgraded ID, level,
		/// opened location and order. 3 sends the applied ID, and 4 sends one modified Formation.
		/// Any other value yields a body that holds only this short.
		/// </summary>
		public UInt16	m_wInfoReason;
		public UInt16	m_wActiveFormationID;
		public Int16	m_roleFormations_arraylen;
		public Formation[]	m_roleFormations;
		public UInt16	m_wOpenFormationID;
		public Int16	m_szOpenFormationName_arraylen;
		public Byte[]	m_szOpenFormationName;
		public UInt16	m_wUpgradeFormationID;
		public UInt16	m_wLevel;
		public Byte	m_bOpenedLoc;
		public Byte	m_bOrder;
		public UInt16	m_wApplyFormationID;
		/// <summary>
		/// Used only when m_wInfoReason is 4. Encode then calls its Encode, so it must be set for
		/// that case.
		/// </summary>
		public Formation 	m_modifiedFormation;

		public CMD_FORMATION_INFOSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackShort((Int16)m_wInfoReason);
			// The separate if blocks with the same test run in sequence, so for reason 0 the ID
			// always comes before the list. Merging them keeps the layout as long as this order is
			// kept.
			if (m_wInfoReason == 0)
			{
				pack.PackShort((Int16)m_wActiveFormationID);
			}
			if (m_wInfoReason == 0)
			{
				pack.PackShort(m_roleFormations_arraylen);
				for ( int i=0 ; i<m_roleFormations_arraylen ; i++ )
				{
					Formation tmpm_roleFormations = m_roleFormations[i];
					int p1 = pack.GetCurrentPosition();
					// The same remaining-capacity handoff is used as for the RobRole list in
					// CMD_ROB_REFRESH_LISTSC.
					int s1 = buffersize - p1;
					tmpm_roleFormations.Encode( ref buffer , ref s1 , p1 );
					pack.SetPointOffset( s1 );
				}
			}
			if (m_wInfoReason == 1)
			{
				pack.PackShort((Int16)m_wOpenFormationID);
			}
			if (m_wInfoReason == 1)
			{
				pack.PackShort(m_szOpenFormationName_arraylen);
				// The name bytes follow their separately packed count, as in CMD_GMCS, and the two
				// must agree.
				pack.PackByteArray( ref m_szOpenFormationName);
			}
			if (m_wInfoReason == 2)
			{
				pack.PackShort((Int16)m_wUpgradeFormationID);
			}
			if (m_wInfoReason == 2)
			{
				pack.PackShort((Int16)m_wLevel);
			}
			// For reason 2, the body after the tag is short, short, byte, byte. Decode reads the
			// same four in the same order.
			if (m_wInfoReason == 2)
			{
				pack.PackByte(m_bOpenedLoc);
			}
			if (m_wInfoReason == 2)
			{
				pack.PackByte(m_bOrder);
			}
			if (m_wInfoReason == 3)
			{
				pack.PackShort((Int16)m_wApplyFormationID);
			}
			// Reason 4 writes the Formation in place, with no count in front of it.
			if(m_wInfoReason == 4)
			{
				int p1 = pack.GetCurrentPosition();
				int s1 = buffersize - p1;
				m_modifiedFormation.Encode( ref buffer , ref s1 , p1 );
				pack.SetPointOffset( s1 );
            }
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			// Every branch below keys off this first value, so it has to be decoded before
			// anything else.
			m_wInfoReason	= (UInt16)unpack.UnPackShort();
			// On a reused instance, fields for reasons other than the one received keep their old
			// values, because nothing clears them.
			if (m_wInfoReason == 0)
			{
				m_wActiveFormationID	= (UInt16)unpack.UnPackShort();
			}
			if (m_wInfoReason == 0)
			{
				m_roleFormations_arraylen = unpack.UnPackShort();
				// For example, a count of 3 allocates three slots and decodes three Formation
				// records back to back.
				m_roleFormations = new Formation[m_roleFormations_arraylen];
				for ( int i=0 ; i<m_roleFormations_arraylen ; i++ )
				{
					int p1 = unpack.GetCurrentPosition();
					Formation tmpm_roleFormations = new Formation();
					int s1 = tmpm_roleFormations.Decode ( ref buffer , p1 , tailIndex );
					unpack.SetPointOffset( s1 );
					m_roleFormations[i] = tmpm_roleFormations;
				}
			}
			if (m_wInfoReason == 1)
			{
				m_wOpenFormationID	= (UInt16)unpack.UnPackShort();
			}
			if (m_wInfoReason == 1)
			{
				m_szOpenFormationName_arraylen = unpack.UnPackShort();
				m_szOpenFormationName = new Byte[m_szOpenFormationName_arraylen];
				m_szOpenFormationName = unpack.UnPackByteArray(m_szOpenFormationName_arraylen);
			}
			if (m_wInfoReason == 2)
			{
				m_wUpgradeFormationID	= (UInt16)unpack.UnPackShort();
			}
			if (m_wInfoReason == 2)
			{
				m_wLevel	= (UInt16)unpack.UnPackShort();
			}
			if (m_wInfoReason == 2)
			{
				m_bOpenedLoc	= unpack.UnPackByte();
			}
			if (m_wInfoReason == 2)
			{
				m_bOrder	= unpack.UnPackByte();
			}
			if (m_wInfoReason == 3)
			{
				m_wApplyFormationID	= (UInt16)unpack.UnPackShort();
			}
			if(m_wInfoReason == 4)
			{
				// A new Formation is created on each reason-4 decode, replacing any earlier one.
				m_modifiedFormation = new Formation();
				int p1 = unpack.GetCurrentPosition();
				int s1 = m_modifiedFormation.Decode ( ref buffer , p1 , tailIndex );
				unpack.SetPointOffset( s1 );
            }

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is two bytes, position then number, followed by the object ID as an Int32.
	/// </summary>
	public class CMD_PACKOBJ_USECS : ProtocolHead
	{ 
		public Byte	m_bPos;
		public Byte	m_bNum;
		public UInt32	m_dwObjectID;

		public CMD_PACKOBJ_USECS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackByte(m_bPos);
			pack.PackByte(m_bNum);
			pack.PackInt((Int32)m_dwObjectID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_bPos	= unpack.UnPackByte();
			m_bNum	= unpack.UnPackByte();
			m_dwObjectID	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body holds the result byte, the used item ID, a short count with that many item IDs, the
	/// effect byte, then the used item position.
	/// </summary>
	public class CMD_PACKOBJ_USESC : ProtocolHead
	{ 
		public Byte	m_bResult;
		public UInt32	m_nUsedItemId;
		public Int16	m_GetItem_arraylen;
		public UInt32[]	m_GetItem;
		public Byte	m_bPlayEffect;
		public UInt32	m_nUsedItemPos;

		public CMD_PACKOBJ_USESC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackByte(m_bResult);
			pack.PackInt((Int32)m_nUsedItemId);
			pack.PackShort(m_GetItem_arraylen);
			// Item IDs are packed inline as Int32 values rather than as nested records, so no
			// SetPointOffset step is needed. m_GetItem_arraylen must not exceed m_GetItem.Length.
			for ( int i=0 ; i<m_GetItem_arraylen ; i++ )
			{
				pack.PackInt((Int32)m_GetItem[i]);
			}
			pack.PackByte(m_bPlayEffect);
			pack.PackInt((Int32)m_nUsedItemPos);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_bResult	= unpack.UnPackByte();
			m_nUsedItemId	= (UInt32)unpack.UnPackInt();
			// With a count of 2, two Int32 reads fill m_GetItem before m_bPlayEffect is read. Both
			// trailing fields depend on this count matching what was written.
			m_GetItem_arraylen = unpack.UnPackShort();
			m_GetItem = new UInt32[m_GetItem_arraylen];
			for ( int i=0 ; i<m_GetItem_arraylen ; i++ )
			{
				m_GetItem[i] = (UInt32)unpack.UnPackInt();
			}
			m_bPlayEffect	= unpack.UnPackByte();
			m_nUsedItemPos	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is three unsigned values, container type, item ID and item position, each sent as
	/// an Int32.
	/// </summary>
	public class CMD_PACKOBJ_DESTROYCS : ProtocolHead
	{ 
		public UInt32	m_iConType;
		public UInt32	m_iItemId;
		public UInt32	m_iItemPos;

		public CMD_PACKOBJ_DESTROYCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt((Int32)m_iConType);
			pack.PackInt((Int32)m_iItemId);
			pack.PackInt((Int32)m_iItemPos);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_iConType	= (UInt32)unpack.UnPackInt();
			m_iItemId	= (UInt32)unpack.UnPackInt();
			m_iItemPos	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	public class CMD_PACKOBJ_DESTROYSC : ProtocolHead
	{ 
		/// <summary>
		/// Here m_bResult is a UInt32 packed with PackInt, unlike the Byte m_bResult of
		/// CMD_PACKOBJ_USESC, which uses PackByte.
		/// </summary>
		public UInt32	m_bResult;

		public CMD_PACKOBJ_DESTROYSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt((Int32)m_bResult);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_bResult	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is one Int32 ID.
	/// </summary>
	public class CMD_USE_TRUMPETSC : ProtocolHead
	{ 
		public Int32	m_dwID;

		public CMD_USE_TRUMPETSC()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt(m_dwID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			// As in every class here, the buffersize handed back includes the 7 header bytes,
			// while the return value of Decode does not.
			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwID	= unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is three bytes, container type, source position and destination position, then the
	/// wearing role ID as an Int32.
	/// </summary>
	public class CMD_PACKOBJ_MOVECS : ProtocolHead
	{ 
		public Byte	m_bContainerType;
		public Byte	m_bSrcPos;
		public Byte	m_bDesPos;
		public UInt32	m_dwWearRoleID;

		public CMD_PACKOBJ_MOVECS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackByte(m_bContainerType);
			pack.PackByte(m_bSrcPos);
			pack.PackByte(m_bDesPos);
			// The unsigned role ID is cast to Int32 for packing and cast back in Decode, which
			// keeps its bit pattern in an unchecked context.
			pack.PackInt((Int32)m_dwWearRoleID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_bContainerType	= unpack.UnPackByte();
			m_bSrcPos	= unpack.UnPackByte();
			m_bDesPos	= unpack.UnPackByte();
			m_dwWearRoleID	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			return size;
		}
	}

	/// <summary>
	/// The body is one unsigned role ID, sent as an Int32.
	/// </summary>
	public class CMD_UNEQUIP_ALLCS : ProtocolHead
	{ 
		public UInt32	m_dwRoleID;

		public CMD_UNEQUIP_ALLCS()
		{
		}

		public override void Encode(ref byte[] buffer , ref int buffersize , int startIndex)
		{
			Protocol.TPackBuffer pack = new Protocol.TPackBuffer(ref buffer , buffersize , startIndex + 7);

			pack.PackInt((Int32)m_dwRoleID);
			
			buffersize = pack.GetSize();

			Len	= (UInt16)(buffersize + 7);

			int startIndex2	= 7;
			buffersize	+= 7;

			base.Encode(ref buffer , ref startIndex2 , 0);
		}

		public override int	Decode(ref byte[] buffer , int startIndex, int tailIndex)
		{
			Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer , startIndex + 7 , tailIndex);
			
			m_dwRoleID	= (UInt32)unpack.UnPackInt();

			int	size = unpack.GetSize();
			
			Len = (UInt16)(size+7);

			int startIndex2	= 7;
			base.Decode(ref buffer , 0 , startIndex2);

			// Only the body size is returned, as in every Decode here. Callers that nest this
			// message advance their cursor by that value.
			return size;
		}
	}
}
