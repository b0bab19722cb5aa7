/*
 * The body depends on m_bType: only when it is 1 are m_bPos, m_wTattooID and m_bLevel sent after
 * it. Encode and Decode apply the same test in the same order, so the body is either the type
 * alone or the type plus those three fields.
 */
using Protocol;
namespace CProto
{
    public class CMD_TATTOO_CONVERTCS : ProtocolHead
    {
        public byte m_bType;
        public byte m_bPos;
        public ushort m_wTattooID;
        public byte m_bLevel;

        public CMD_TATTOO_CONVERTCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bType);
        // For m_bType 1 the body is type, position, ID and level; for 2 it is the type only, and
        // the other fields are ignored.
        if(m_bType == 1){
            packer.PackByte(m_bPos);
        }
        if(m_bType == 1){
            packer.PackShort((short)m_wTattooID);
        }
        if(m_bType == 1){
            packer.PackByte(m_bLevel);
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
    m_bType = upLoader.UnPackByte();
        // When m_bType is not 1, m_bPos, m_wTattooID and m_bLevel are not read and keep whatever
        // values the object held before.
        if(m_bType == 1){
            m_bPos = upLoader.UnPackByte();
        }
        if(m_bType == 1){
            m_wTattooID = (ushort)upLoader.UnPackShort();
        }
        if(m_bType == 1){
            m_bLevel = upLoader.UnPackByte();
        }
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
