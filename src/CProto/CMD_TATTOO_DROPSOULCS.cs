/*
 * Packs a position byte and a ushort ID, in that order, behind the 7-byte ProtocolHead header.
 */
using Protocol;
namespace CProto
{
    public class CMD_TATTOO_DROPSOULCS : ProtocolHead
    {
        public byte m_bPos;
        public ushort m_wTattooID;

        public CMD_TATTOO_DROPSOULCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bPos);
    // The ushort is packed through a short cast, so IDs above 32767 travel as negative shorts
    // (50000 as -15536) and the (ushort) cast on decode restores them.
    packer.PackShort((short)m_wTattooID);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_bPos = upLoader.UnPackByte();
    m_wTattooID = (ushort)upLoader.UnPackShort();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
