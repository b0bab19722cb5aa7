/*
 * Serializes a tactic's id, its level and the three requirements for its next upgrade as five ints
 * in declaration order, and restores them in the same order, returning the number of bytes read.
 */
using Protocol;


namespace CProto
{
	public class TacticsBase
	{
		public uint m_dwTacticsID;	//	战法ID	
		public uint m_dwTacticsLevel;	//	战法等级	
		public uint m_dwNextFeat;	//	铜钱升级战法所需战功	
		public uint m_dwNextRoleLevel;	//	铜钱升级战法要求角色等级	
		public uint m_dwNextGold;	//	铜钱升级战法所需铜钱数	

		public TacticsBase()
		{
		}

		public void Encode(ref byte[]buffer,ref int buffersize,int startIndex)
		{
			TPackBuffer _TmpPackBuf =  new TPackBuffer(ref buffer, buffersize ,startIndex);
			
			// All five fields are uint; each is cast to int for the wire and back to uint in
			// Decode, which keeps every 32-bit value intact in C#'s default unchecked context.
			_TmpPackBuf.PackInt( (int)m_dwTacticsID);
			_TmpPackBuf.PackInt( (int)m_dwTacticsLevel);
			_TmpPackBuf.PackInt( (int)m_dwNextFeat);
			_TmpPackBuf.PackInt( (int)m_dwNextRoleLevel);
			_TmpPackBuf.PackInt( (int)m_dwNextGold);
			
			buffersize = _TmpPackBuf.GetSize();	
		}

		public int Decode(ref byte[] buffer,int startIndex,int tailIndex)
		{
			TUnpackBuffer _TmpUnpackBuf =  new TUnpackBuffer(ref buffer,startIndex,tailIndex);
			
			m_dwTacticsID = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwTacticsLevel = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwNextFeat = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwNextRoleLevel = ( uint)_TmpUnpackBuf.UnPackInt() ;
			m_dwNextGold = ( uint)_TmpUnpackBuf.UnPackInt() ;
			// The returned size lets an enclosing record step past this one.
			int iSize = _TmpUnpackBuf.GetSize();
			return iSize;
		}
	}
}
