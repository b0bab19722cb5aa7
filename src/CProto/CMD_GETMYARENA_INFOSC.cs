/*
 * Combines a type byte, one MyArenaInfo block and a counted list of ArenaPKRet records. Nested
 * values encode and decode themselves at the packer's current position and report the bytes they
 * used, which the packer then skips. The type byte, block, count and list must stay in this order
 * on both sides, because Decode finds each field only by its position.
 */
using Protocol;
namespace CProto
{
    public class CMD_GETMYARENA_INFOSC : ProtocolHead
    {
        public byte m_bGetType;
        public MyArenaInfo m_stArenaInfo;
        public short m_PKHistory_arraylen;
        public ArenaPKRet[] m_PKHistory;

        public CMD_GETMYARENA_INFOSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bGetType);
                {
            // currSize goes in as the room between the current position and buffersize and comes
            // back as the bytes MyArenaInfo wrote.
            int currPos = packer.GetCurrentPosition();
            int currSize = buffersize - currPos;
            m_stArenaInfo.Encode(ref buffer,ref currSize,currPos);
            packer.SetPointOffset( currSize);
        }
    packer.PackShort(m_PKHistory_arraylen);
    // The loop trusts m_PKHistory_arraylen: a count larger than the array makes indexing throw,
    // and with a count of zero the array is never read.
    for(int i=0;i<m_PKHistory_arraylen;++i){
        ArenaPKRet currMem =m_PKHistory[i];
        int currPos = packer.GetCurrentPosition();
        int currSize = buffersize - currPos;
        currMem.Encode(ref buffer,ref currSize,currPos);
        packer.SetPointOffset( currSize);
    }
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }


        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_bGetType = upLoader.UnPackByte();
    // A fresh MyArenaInfo replaces any previous one before it decodes itself from the current
    // position.
    m_stArenaInfo = new MyArenaInfo();
        {
            int currPos = upLoader.GetCurrentPosition();
            int usedSize = m_stArenaInfo.Decode(ref buffer,currPos,tailIndex);
            upLoader.SetPointOffset(usedSize);
        }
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
        // allSize covers the whole body, including every nested record; a body over 65528 bytes
        // wraps the (ushort) Len.
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
