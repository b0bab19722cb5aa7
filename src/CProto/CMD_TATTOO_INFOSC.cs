/*
 * The body varies with m_wInfoReason. The reason and m_bCurCatcherID always come first. Reason 0
 * adds a counted SoulInfo list, 1 adds five catch fields, 2 adds a dropped position and ID, and 3
 * adds m_dwSoulForce; any other reason sends only the two leading fields. Encode and Decode test
 * the reason in the same order, which keeps byte positions in step.
 */
using Protocol;
namespace CProto
{
    public class CMD_TATTOO_INFOSC : ProtocolHead
    {
        public ushort m_wInfoReason;
        public byte m_bCurCatcherID;
        public short m_curSouls_arraylen;
        public SoulInfo[] m_curSouls;
        public byte m_bCatchSuccess;
        public uint m_dwCatchRestitution;
        public byte m_bCatchedSoulCoin;
        public byte m_bCatchedSoulPos;
        public ushort m_wCatchedSoulID;
        public byte m_bDroppedSoulPos;
        public ushort m_wDroppedSoulID;
        public uint m_dwSoulForce;

        public CMD_TATTOO_INFOSC() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    // The reason is packed before anything else, because Decode needs it to choose which fields
    // follow.
    packer.PackShort((short)m_wInfoReason);
    packer.PackByte(m_bCurCatcherID);
        // For reason 0 only, m_curSouls_arraylen sets how many SoulInfo entries are encoded, so it
        // must not exceed m_curSouls.Length.
        if(m_wInfoReason == 0){
            packer.PackShort(m_curSouls_arraylen);
            for(int i=0;i<m_curSouls_arraylen;++i){
                SoulInfo currMem = m_curSouls[i];
                int currPos = packer.GetCurrentPosition();
                // Each soul gets the room from its position to buffersize and hands back its
                // written size, which advances the packer.
                int currSize = buffersize - currPos;
                currMem.Encode(ref buffer,ref currSize,currPos);
                packer.SetPointOffset( currSize);
            }
        }
        // Reason 1 packs five fields in order: a success byte, the restitution as an int, a coin
        // byte, a position byte and the ID as a short.
        if(m_wInfoReason == 1){
            packer.PackByte(m_bCatchSuccess);
        }
        if(m_wInfoReason == 1){
            packer.PackInt((int)m_dwCatchRestitution);
        }
        if(m_wInfoReason == 1){
            packer.PackByte(m_bCatchedSoulCoin);
        }
        if(m_wInfoReason == 1){
            packer.PackByte(m_bCatchedSoulPos);
        }
        if(m_wInfoReason == 1){
            packer.PackShort((short)m_wCatchedSoulID);
        }
        // Reason 2 packs the dropped position and then the ID; reason 3 packs only m_dwSoulForce.
        if(m_wInfoReason == 2){
            packer.PackByte(m_bDroppedSoulPos);
        }
        if(m_wInfoReason == 2){
            packer.PackShort((short)m_wDroppedSoulID);
        }
        if(m_wInfoReason == 3){
            packer.PackInt((int)m_dwSoulForce);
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
    m_wInfoReason = (ushort)upLoader.UnPackShort();
    m_bCurCatcherID = upLoader.UnPackByte();
        // Fields that belong to other reasons are neither read nor cleared; for reason 2,
        // m_curSouls and the catch fields keep their previous values.
        if(m_wInfoReason == 0){
            m_curSouls_arraylen = upLoader.UnPackShort();
            // A negative count read from the buffer throws OverflowException on this allocation.
            m_curSouls = new SoulInfo[m_curSouls_arraylen];
            for(int i=0;i<m_curSouls_arraylen;++i){
                int currPos = upLoader.GetCurrentPosition();
                SoulInfo soul = new SoulInfo();
                int usedSize = soul.Decode(ref buffer,currPos,tailIndex);
                upLoader.SetPointOffset(usedSize);
                m_curSouls[i]=soul;
            }
        }
        if(m_wInfoReason == 1){
            m_bCatchSuccess = upLoader.UnPackByte();
        }
        if(m_wInfoReason == 1){
            m_dwCatchRestitution = (uint)upLoader.UnPackInt();
        }
        if(m_wInfoReason == 1){
            m_bCatchedSoulCoin = upLoader.UnPackByte();
        }
        if(m_wInfoReason == 1){
            m_bCatchedSoulPos = upLoader.UnPackByte();
        }
        if(m_wInfoReason == 1){
            m_wCatchedSoulID = (ushort)upLoader.UnPackShort();
        }
        if(m_wInfoReason == 2){
            m_bDroppedSoulPos = upLoader.UnPackByte();
        }
        if(m_wInfoReason == 2){
            m_wDroppedSoulID = (ushort)upLoader.UnPackShort();
        }
        if(m_wInfoReason == 3){
            m_dwSoulForce = (uint)upLoader.UnPackInt();
        }
        // For example, reason 2 gives a body of the reason, the catcher byte, the dropped position
        // and the dropped ID; allSize reports that body and Len adds 7.
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
