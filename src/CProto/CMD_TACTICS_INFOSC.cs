/*
 * Packs a counted list of TacticsBase entries. Encode writes the count and then each entry at the
 * packer's current position, advancing by the size each entry reports. Decode mirrors this,
 * creating a new entry for each slot and advancing by the bytes each one consumed.
 */
using Protocol;
namespace CProto
{
    public class CMD_TACTICS_INFOSC : ProtocolHead
    {
        public short m_astTactics_arraylen;
        public TacticsBase[] m_astTactics;

        public CMD_TACTICS_INFOSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    packer.PackShort(m_astTactics_arraylen);
    // m_astTactics_arraylen, not the array's length, sets how many entries are packed, so the two
    // must agree.
    for(int i=0;i<m_astTactics_arraylen;++i){
        TacticsBase currMem =m_astTactics[i];
        int currPos = packer.GetCurrentPosition();
        // Room left is measured against buffersize as given on entry, which is not updated until
        // the loop ends.
        int currSize = buffersize - currPos;
        currMem.Encode(ref buffer,ref currSize,currPos);
        packer.SetPointOffset( currSize);
    }
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }


        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    m_astTactics_arraylen = upLoader.UnPackShort();
    // The array is rebuilt from the decoded count, so a negative count throws OverflowException
    // here.
    m_astTactics = new TacticsBase[m_astTactics_arraylen];
    for(int i=0;i<m_astTactics_arraylen;++i){
        int currPos = upLoader.GetCurrentPosition();
        TacticsBase tactics = new TacticsBase();
        int usedSize = tactics.Decode(ref buffer,currPos,tailIndex);
        upLoader.SetPointOffset(usedSize);
        m_astTactics[i]=tactics;
    }
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
        return allSize;
        }
    }
}
