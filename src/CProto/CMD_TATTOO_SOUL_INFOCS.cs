/*
 * Carries a body made of the single byte m_bType, placed after the 7-byte ProtocolHead header.
 */
using Protocol;
namespace CProto
{
    public class CMD_TATTOO_SOUL_INFOCS : ProtocolHead
    {
        public byte m_bType;

        public CMD_TATTOO_SOUL_INFOCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    // The body is written before the header so that Len, set from the body size, is in place when
    // base.Encode runs.
    packer.PackByte(m_bType);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    // Decode returns the body size only; Len adds the 7 header bytes.
    m_bType = upLoader.UnPackByte();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
