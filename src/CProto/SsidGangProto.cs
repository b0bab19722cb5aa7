/*
 * Encodes and decodes six gang messages using the same ProtocolHead framing: the body is packed 7
 * bytes past startIndex, Len becomes body plus 7, the header is handled by the base class, and
 * Decode returns only the body bytes. The list request carries one id. The list reply carries a
 * short count followed by GangBriefData elements, each serialized by its own Encode or Decode, and
 * a separate end message carries a single int. The create and join requests embed a GangRole
 * record, and the create reply embeds a GangBriefData between two ints.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Fixed 4-byte body, so Len is 11.
    /// </summary>
    public class CMD_SSID_GANG_LISTCS : ProtocolHead
    {
        public uint m_dwId;

        public CMD_SSID_GANG_LISTCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwId);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The count field drives both loops, so when encoding it must not exceed m_stGangList.Length.
    /// A count of zero encodes just the 2-byte count, giving Len 9.
    /// </summary>
    public class CMD_SSID_GANG_LISTSC : ProtocolHead
    {
        public short m_stGangList_arraylen;
        public GangBriefData[] m_stGangList;

        public CMD_SSID_GANG_LISTSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackShort(m_stGangList_arraylen);
            for (int i = 0; i < m_stGangList_arraylen; i++)
            {
                GangBriefData pGangBriefData = m_stGangList[i];
                // buffersize is still the caller's capacity inside the loop. ii passes the space
                // remaining from this position, and the value the element leaves in it is what
                // SetPointOffset advances by.
                int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
                int ii = buffersize - wCurrentPosition;
                pGangBriefData.Encode(ref buffer, ref ii, wCurrentPosition);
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
            m_stGangList_arraylen = wLocalUnpackBuffer.UnPackShort();
            m_stGangList = new GangBriefData[(int)m_stGangList_arraylen];	//struct
            for (int i = 0; i < m_stGangList_arraylen; i++)
            {
                int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
                GangBriefData pGangBriefData = new GangBriefData();
                // Each GangBriefData reports how many bytes it consumed, and the outer unpacker
                // skips that many before the next element.
                int ii = pGangBriefData.Decode(ref buffer, wCurrentPosition, tailIndex);
                wLocalUnpackBuffer.SetPointOffset(ii);
                m_stGangList[i] = pGangBriefData;
            }
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The body is the single m_dwFin int, so Len is 11.
    /// </summary>
    public class CMD_SSID_GANG_LIST_ENDSC : ProtocolHead
    {
        public int m_dwFin;
        public CMD_SSID_GANG_LIST_ENDSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwFin);
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwFin = wLocalUnpackBuffer.UnPackInt();
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The GangRole record leads the body, so every flat field after it starts at an offset known
    /// only once the record has been encoded.
    /// </summary>
    public class CMD_SSID_GANG_CREATECS : ProtocolHead
    {
        public GangRole m_dwFounder;	//帮派创建者角色信息
        public int m_dwFlagId;	//旗帜id
        public int m_dwFlagColor;	//旗帜颜色
        /// <summary>
        /// This field is packed as the length, not the array's length. Decode reads exactly this
        /// many bytes, so a mismatch misaligns the declaration that follows.
        /// </summary>
        public short m_szGangName_arraylen;
        public byte[] m_szGangName;	//帮派名称
        /// <summary>
        /// The same rule applies: this must match the bytes packed for m_szDeclaration, since
        /// Decode reads exactly this many.
        /// </summary>
        public short m_szDeclaration_arraylen;
        public byte[] m_szDeclaration;	//宣言

        public CMD_SSID_GANG_CREATECS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Nothing has been packed yet, so the record starts at the packer's initial position.
            int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
            int ii = buffersize - wCurrentPosition;
            m_dwFounder.Encode(ref buffer, ref ii, wCurrentPosition);
            wLocalPackBuffer.SetPointOffset(ii);
            wLocalPackBuffer.PackInt(m_dwFlagId);	//旗帜id:4
            wLocalPackBuffer.PackInt(m_dwFlagColor);	//旗帜颜色:4
            wLocalPackBuffer.PackShort(m_szGangName_arraylen);
            wLocalPackBuffer.PackByteArray(ref m_szGangName);	//帮派名称
            wLocalPackBuffer.PackShort(m_szDeclaration_arraylen);
            wLocalPackBuffer.PackByteArray(ref m_szDeclaration);	//宣言
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwFounder = new GangRole();	//帮派创建者角色信息
            int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
            int ii = m_dwFounder.Decode(ref buffer, wCurrentPosition, tailIndex);
            wLocalUnpackBuffer.SetPointOffset(ii);
            m_dwFlagId = wLocalUnpackBuffer.UnPackInt();	//旗帜id:4
            m_dwFlagColor = wLocalUnpackBuffer.UnPackInt();	//旗帜颜色:4
            m_szGangName_arraylen = wLocalUnpackBuffer.UnPackShort();
            // If the length read from the wire is negative, this allocation throws
            // OverflowException. Otherwise the field is replaced by the array UnPackByteArray
            // returns.
            m_szGangName = new byte[(int)m_szGangName_arraylen];	//帮派名称
            m_szGangName = wLocalUnpackBuffer.UnPackByteArray(m_szGangName_arraylen);

            m_szDeclaration_arraylen = wLocalUnpackBuffer.UnPackShort();
            m_szDeclaration = new byte[(int)m_szDeclaration_arraylen];	//宣言
            m_szDeclaration = wLocalUnpackBuffer.UnPackByteArray(m_szDeclaration_arraylen);
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The layout is fixed whatever the result is: an int, the gang record, then a 4-byte cooldown.
    /// </summary>
    public class CMD_SSID_GANG_CREATESC : ProtocolHead
    {
        public int m_dwResult;	//结果(0.成功, 1.非所有者,2.帮派名重复,4.创建CD)
        public GangBriefData m_stGang;	//帮派信息
        public uint m_dwGangCDTime;	//创建帮派CD时间(秒为单位,m_dwResult = 4时该值才有效)

        public CMD_SSID_GANG_CREATESC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwResult);	//结果(0.成功, 1.非所有者,2.帮派名重复,4.创建CD):4
            int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
            int ii = buffersize - wCurrentPosition;
            m_stGang.Encode(ref buffer, ref ii, wCurrentPosition);
            wLocalPackBuffer.SetPointOffset(ii);
            // Always packed, whatever m_dwResult holds, so the decoder reads it unconditionally.
            wLocalPackBuffer.PackInt((int)m_dwGangCDTime);	//创建帮派CD时间(秒为单位,m_dwResult = 4时该值才有效):4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//结果(0.成功, 1.非所有者,2.帮派名重复,4.创建CD):4
            // A fresh record is created before decoding, so fields from any earlier m_stGang
            // object are not carried over.
            m_stGang = new GangBriefData();	//帮派信息
            int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
            int ii = m_stGang.Decode(ref buffer, wCurrentPosition, tailIndex);
            wLocalUnpackBuffer.SetPointOffset(ii);
            m_dwGangCDTime = (uint)wLocalUnpackBuffer.UnPackInt();	//创建帮派CD时间(秒为单位,m_dwResult = 4时该值才有效):4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The gang id comes before the role record here, the reverse of the create request, where the
    /// record leads the body.
    /// </summary>
    public class CMD_SSID_GANG_JOINCS : ProtocolHead
    {
        public uint m_dwGangId;	//帮派ID
        public GangRole m_dwRoleInfo;	//角色信息

        public CMD_SSID_GANG_JOINCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwGangId);	//帮派ID:4
            int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
            int ii = buffersize - wCurrentPosition;
            m_dwRoleInfo.Encode(ref buffer, ref ii, wCurrentPosition);
            wLocalPackBuffer.SetPointOffset(ii);
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwGangId = (uint)wLocalUnpackBuffer.UnPackInt();	//帮派ID:4
            m_dwRoleInfo = new GangRole();	//角色信息
            int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
            int ii = m_dwRoleInfo.Decode(ref buffer, wCurrentPosition, tailIndex);
            wLocalUnpackBuffer.SetPointOffset(ii);
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
}
