/*
 * Carries one uint field, m_dwCostGold, packed as an int after the 7-byte ProtocolHead header and
 * cast back to uint when decoded.
 */
using Protocol;
namespace CProto
{
    public class CMD_TACTICS_COOLDOWNCS : ProtocolHead
    {
        public uint m_dwCostGold;

        public CMD_TACTICS_COOLDOWNCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackInt((int)m_dwCostGold);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        // Reading starts at startIndex+7, with tailIndex handed to the unpacker as the end; the
        // returned size leaves out the 7 header bytes.
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_dwCostGold = (uint)upLoader.UnPackInt();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
