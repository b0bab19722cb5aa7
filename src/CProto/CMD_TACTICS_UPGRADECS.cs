/*
 * Carries one uint field, m_dwTacticsID, packed as an int after the 7-byte header and cast back to
 * uint on decode.
 */
using Protocol;
namespace CProto
{
    public class CMD_TACTICS_UPGRADECS : ProtocolHead
    {
        public uint m_dwTacticsID;

        public CMD_TACTICS_UPGRADECS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackInt((int)m_dwTacticsID);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_dwTacticsID = (uint)upLoader.UnPackInt();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        // The header is decoded after the body, from offset 0 up to index 7, once Len has been
        // recomputed from the body.
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
