/*
 * Packs and unpacks a counted list of ArenaPKRet records behind a 7-byte ProtocolHead header.
 * Encode writes the count, then lets each record encode itself at the packer's current position
 * and skips the bytes it reports. Decode reads the count, builds a new record for each slot and
 * advances by the bytes each one consumed.
 */
using Protocol;
namespace CProto
{
    public class CMD_ADD_NEWARENA_PKHISTORYSC : ProtocolHead
    {
        public short m_PKHistory_arraylen;
        public ArenaPKRet[] m_PKHistory;

        public CMD_ADD_NEWARENA_PKHISTORYSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        // The body starts 7 bytes past startIndex, leaving room for the header that base.Encode
        // writes last.
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackShort(m_PKHistory_arraylen);
    // m_PKHistory_arraylen drives the loop, so it must not exceed m_PKHistory.Length; a count of
    // zero sends only the count.
    for(int i=0;i<m_PKHistory_arraylen;++i){
        ArenaPKRet currMem =m_PKHistory[i];
        int currPos = packer.GetCurrentPosition();
        int currSize = buffersize - currPos;
        currMem.Encode(ref buffer,ref currSize,currPos);
        // currSize goes in as the room left and comes back as the bytes the record wrote, which
        // moves the packer past that record.
        packer.SetPointOffset( currSize);
    }
    buffersize = packer.GetSize();
        // Len is cast to ushort, so a body over 65528 bytes wraps it.
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_PKHistory_arraylen = upLoader.UnPackShort();
    // A negative count read from the buffer makes this allocation throw OverflowException.
    m_PKHistory = new ArenaPKRet[m_PKHistory_arraylen];
    for(int i=0;i<m_PKHistory_arraylen;++i){
        int currPos = upLoader.GetCurrentPosition();
        ArenaPKRet pkRet = new ArenaPKRet();
        int usedSize = pkRet.Decode(ref buffer,currPos,tailIndex);
        upLoader.SetPointOffset(usedSize);
        m_PKHistory[i]=pkRet;
    }
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
