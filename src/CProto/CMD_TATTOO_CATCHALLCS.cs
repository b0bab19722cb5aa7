/*
 * Carries one byte, m_bCatcherID, after the 7-byte ProtocolHead header; Encode reports the total
 * of body plus header back through buffersize.
 */
using Protocol;
namespace CProto
{
    public class CMD_TATTOO_CATCHALLCS : ProtocolHead
    {
        public byte m_bCatcherID;

        public CMD_TATTOO_CATCHALLCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bCatcherID);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_bCatcherID = upLoader.UnPackByte();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        // The returned value is whatever UnPackByte consumed, without the 7 header bytes.
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
