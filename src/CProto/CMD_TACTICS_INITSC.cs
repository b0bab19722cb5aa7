/*
 * Carries one uint field, m_dwCoolDownTime, packed as an int after the 7-byte ProtocolHead header.
 */
using Protocol;
namespace CProto
{
    public class CMD_TACTICS_INITSC : ProtocolHead
    {
        public uint m_dwCoolDownTime;

        public CMD_TACTICS_INITSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackInt((int)m_dwCoolDownTime);
    buffersize = packer.GetSize();
        // With a body of n bytes, Len becomes n + 7, and buffersize on return is also n + 7.
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_dwCoolDownTime = (uint)upLoader.UnPackInt();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
