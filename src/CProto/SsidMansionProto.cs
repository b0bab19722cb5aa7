/*
 * Encodes and decodes a request carrying one role id and a reply carrying a short-prefixed list of
 * StatueInfo records. Each message uses the ProtocolHead framing, with a 7-byte header ahead of
 * the body and Len set to body plus 7. The reply delegates each element to StatueInfo's own Encode
 * and Decode, and advances its cursor by the byte count each one reports.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Fixed 4-byte body, so Len is 11 and Encode leaves buffersize at 11.
    /// </summary>
    public class CMD_STATUE_INFOCS : ProtocolHead
    {
        public uint m_dwRoleId;
        public CMD_STATUE_INFOCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwRoleId);
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleId = (uint)wLocalUnpackBuffer.UnPackInt();
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    public class CMD_STATUE_INFOSC : ProtocolHead
    {
        /// <summary>
        /// This field drives both loops. When encoding it must not exceed m_infos.Length, and a
        /// count of zero produces a 2-byte body with Len 9.
        /// </summary>
        public short m_infos_arraylen;
        public StatueInfo[] m_infos;
        public CMD_STATUE_INFOSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackShort(m_infos_arraylen);
            for (int i = 0; i < m_infos_arraylen; i++)
            {
                StatueInfo pStatueInfo = m_infos[i];
                int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
                // buffersize is still the caller's capacity inside the loop, so ii is the space
                // left from the element's start position.
                int ii = buffersize - wCurrentPosition;
                pStatueInfo.Encode(ref buffer, ref ii, wCurrentPosition);
                wLocalPackBuffer.SetPointOffset(ii);
            }
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_infos_arraylen = wLocalUnpackBuffer.UnPackShort();
            // A negative count read from the wire makes this allocation throw OverflowException.
            m_infos = new StatueInfo[(int)m_infos_arraylen];
            for (int i = 0; i < m_infos_arraylen; i++)
            {
                int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
                StatueInfo pStatueInfo = new StatueInfo();
                int ii = pStatueInfo.Decode(ref buffer, wCurrentPosition, tailIndex);
                wLocalUnpackBuffer.SetPointOffset(ii);
                m_infos[i] = pStatueInfo;
            }
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }

}
