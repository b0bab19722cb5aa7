/*
 * Sends a byte array as a short count followed by the bytes. Decode reads the count first and then
 * exactly that many bytes, so both sides depend on that order.
 */
using Protocol;
namespace CProto
{
    public class CMD_ARENA_LOOKUP_RECORDCS : ProtocolHead
    {
        public short m_RecordUUID_arraylen;
        public byte[] m_RecordUUID;

        public CMD_ARENA_LOOKUP_RECORDCS() {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
        TPackBuffer packer = new TPackBuffer(ref buffer,buffersize,startIndex+7);
    // The count is packed separately from the array, so m_RecordUUID_arraylen has to equal the
    // number of bytes packed from m_RecordUUID, or the receiver reads the wrong span.
    packer.PackShort(m_RecordUUID_arraylen);
    packer.PackByteArray(ref m_RecordUUID);
    buffersize = packer.GetSize();
        this.Len = (ushort)(buffersize + 7);
        int index = 7;
        buffersize = buffersize + 7;
        base.Encode(ref buffer,ref index,0);
        }
        public override int Decode(ref byte[] buffer,int startIndex, int tailIndex)
        {
        TUnpackBuffer upLoader = new TUnpackBuffer(ref buffer,startIndex+7,tailIndex);
    // A negative count makes the allocation below throw OverflowException.
    m_RecordUUID_arraylen = upLoader.UnPackShort();
    m_RecordUUID = new byte[m_RecordUUID_arraylen];
    m_RecordUUID = upLoader.UnPackByteArray(m_RecordUUID_arraylen);
        int allSize = upLoader.GetSize();
        this.Len = (ushort)(allSize + 7);
        int index = 7;
        base.Decode(ref buffer,0,index);
            return allSize;
        }
    }
}
