/*
 * Packs the result byte m_bResutl, a nested TacticsBase and the uint m_dwCoolDownTime. The nested
 * entry sits between the two plain fields and reports its own size, so the last field can only be
 * read after that entry has moved the unpacker forward.
 */
using Protocol;
namespace CProto
{
    public class CMD_TACTICS_UPGRADESC : ProtocolHead
    {
        public byte m_bResutl;
        public TacticsBase m_stNextTactics;
        public uint m_dwCoolDownTime;

        public CMD_TACTICS_UPGRADESC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackByte(m_bResutl);
                {
            int currPos = packer.GetCurrentPosition();
            // currSize goes in as the room from the current position to buffersize and comes back
            // as the size the entry wrote.
            int currSize = buffersize - currPos;
            m_stNextTactics.Encode(ref buffer,ref currSize,currPos);
            packer.SetPointOffset( currSize);
        }
    packer.PackInt((int)m_dwCoolDownTime);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_bResutl = upLoader.UnPackByte();
    // A fresh TacticsBase is created on each decode instead of reusing an earlier one.
    m_stNextTactics = new TacticsBase();
        {
            int currPos = upLoader.GetCurrentPosition();
            int usedSize = m_stNextTactics.Decode(ref buffer,currPos,tailIndex);
            upLoader.SetPointOffset(usedSize);
        }
    // This is read only after the unpacker has been moved past the nested entry by its reported
    // size.
    m_dwCoolDownTime = (uint)upLoader.UnPackInt();
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
