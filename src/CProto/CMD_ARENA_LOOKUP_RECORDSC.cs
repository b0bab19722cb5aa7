/*
 * Carries a single result byte after the 7-byte ProtocolHead header. Encode packs the body from
 * startIndex+7 and writes the header afterwards, once Len has been computed from the body size.
 */
using Protocol;
namespace CProto
{
    public class CMD_ARENA_LOOKUP_RECORDSC : ProtocolHead
    {
        public byte m_bResult;

        public CMD_ARENA_LOOKUP_RECORDSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bResult);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_bResult = upLoader.UnPackByte();
        // allSize counts only body bytes; Len adds the 7 header bytes, and the returned value
        // leaves them out.
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
