/*
 * Packs a ushort, m_wCoolSeconds, and two bytes, m_bIsNeedCool and m_bLeftCount, in that order,
 * and reads them back in the same order.
 */
using Protocol;
namespace CProto
{
    public class CMD_DO_ARENA_PKSC : ProtocolHead
    {
        public ushort m_wCoolSeconds;
        public byte m_bIsNeedCool;
        public byte m_bLeftCount;

        public CMD_DO_ARENA_PKSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    // The ushort is cast to short for packing, so 40000 travels as -25536, and the (ushort) cast
    // on decode restores 40000 in the default unchecked context.
    packer.PackShort((short)m_wCoolSeconds);
    packer.PackByte(m_bIsNeedCool);
    packer.PackByte(m_bLeftCount);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_wCoolSeconds = (ushort)upLoader.UnPackShort();
    m_bIsNeedCool = upLoader.UnPackByte();
    m_bLeftCount = upLoader.UnPackByte();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
