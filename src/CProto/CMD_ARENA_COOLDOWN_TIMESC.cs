/*
 * Carries one uint field, m_dwCoolTime, after the 7-byte ProtocolHead header. Encode writes the
 * body first and then sets Len and the header; Decode reads the fields in the same order.
 */
using Protocol;
namespace CProto
{
    public class CMD_ARENA_COOLDOWN_TIMESC : ProtocolHead
    {
        public uint m_dwCoolTime;

        public CMD_ARENA_COOLDOWN_TIMESC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    // The uint is cast to int for packing and cast back on decode, so in the default unchecked
    // context 3000000000 travels as -1294967296 and returns unchanged.
    packer.PackInt((int)m_dwCoolTime);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_dwCoolTime = (uint)upLoader.UnPackInt();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
