/*
 * Serializes and parses fourteen message types that extend ProtocolHead: relation invitations and
 * their acknowledgements, plus list, detail and award exchanges for two activity boards. Every
 * Encode packs the body through a TPackBuffer starting 7 bytes past startIndex, leaving room for
 * the header, sets Len to body plus 7, and then hands off to base.Encode. Every Decode mirrors
 * this with a TUnpackBuffer and returns only the body byte count. Messages with a list write a
 * short count, then delegate each element to its own Encode or Decode and advance the outer cursor
 * by what the element reports. Decode must read fields in exactly the order Encode writes them.
 */
using UnityEngine;
using Protocol;

namespace CProto
{
    /// <summary>
    /// The body is a single byte, so packing leaves buffersize at 1, and Len and the final
    /// buffersize both come out as 8.
    /// </summary>
    public class CMD_RELATION_INVITATIONCS : ProtocolHead
    {
        /// <summary>
        /// Packed as given; nothing here restricts it to 0 or 1.
        /// </summary>
        public byte m_bType;//0：邀请好友，1：邀请师徒
        public CMD_RELATION_INVITATIONCS()
        {
        }
        /// <summary>
        /// On entry buffersize is the capacity handed to the packer; on return it holds the whole
        /// message size with the header included. The base call receives 7 as its size and 0 as its
        /// start index, whatever startIndex was.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // Body packing starts 7 bytes in, which leaves the header bytes in front of the body
            // untouched.
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackByte(m_bType);	//type:1
            // GetSize reports the bytes packed, here 1, and this overwrites the incoming capacity.
            buffersize = wLocalPackBuffer.GetSize();
            // Len is assigned before base.Encode runs, so the base call sees the final length. The
            // ushort cast wraps for bodies larger than 65528 bytes.
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        /// <summary>
        /// Reads the body from startIndex + 7 up to tailIndex. The return value counts body bytes
        /// only, so it is always 7 less than the Len it sets.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = wLocalUnpackBuffer.UnPackByte();	//type:1
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            // Runs after the body is read and is given offset 0 and length 7, not startIndex.
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Reason and kind bytes come first, then the name as a short length followed by its raw bytes.
    /// </summary>
    public class CMD_RELATION_INVITATIONSC : ProtocolHead
    {
        public byte m_bReason; //0：INVITACK_AGREE，1：INVITACK_DISAGREE，2：INVITACK_BUSY
        public byte m_bType;//0：邀请好友，1：邀请师徒
        /// <summary>
        /// This field is packed as the length, not m_szName.Length. Decode reads exactly this many
        /// name bytes, so the two must match or any data after the name shifts.
        /// </summary>
        public short m_szName_arraylen;
        public byte[] m_szName;//被邀请者名字
        public CMD_RELATION_INVITATIONSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackByte(m_bReason);	//BYTE:1
            wLocalPackBuffer.PackByte(m_bType);	//type:1
            wLocalPackBuffer.PackShort(m_szName_arraylen);
            // The array is packed as raw bytes, and no text encoding is applied here.
            wLocalPackBuffer.PackByteArray(ref m_szName);
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bReason = wLocalUnpackBuffer.UnPackByte();	//BYTE:1
            m_bType = wLocalUnpackBuffer.UnPackByte();	//type:1
            m_szName_arraylen = wLocalUnpackBuffer.UnPackShort();
            // If the length read from the wire is negative, this allocation throws
            // OverflowException. Otherwise the field is then replaced by the array that
            // UnPackByteArray returns.
            m_szName = new byte[(int)m_szName_arraylen];
            m_szName = wLocalUnpackBuffer.UnPackByteArray(m_szName_arraylen);
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The body length depends on m_bType. Example with a 5-byte name: 1 type + 2 length + 5 name +
    /// 4 GUID + 2 id = 14 bytes, plus 4 for the map id when the type is 0, giving 18 and Len 25.
    /// </summary>
    public class CMD_RELATION_INVITATION_ACKSC : ProtocolHead
    {
        public byte m_bType;//0：邀请好友，1：邀请师徒
        public short m_szName_arraylen;
        public byte[] m_szName;//被邀请者名字
        public uint m_dwGUID;
        public ushort m_wInvID;
        public uint m_dwMapID;
        public CMD_RELATION_INVITATION_ACKSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackByte(m_bType);	//type:1
            wLocalPackBuffer.PackShort(m_szName_arraylen);
            wLocalPackBuffer.PackByteArray(ref m_szName);
            // Unsigned fields travel through the signed PackInt and PackShort. The unchecked casts
            // keep the bit pattern, and Decode casts back, so a GUID above int.MaxValue
            // round-trips unchanged.
            wLocalPackBuffer.PackInt((int)m_dwGUID);	//GUID:4
            wLocalPackBuffer.PackShort((short)m_wInvID);	//word:2
            // Only type 0 carries a map id. Decode applies the same test to the type byte it has
            // just read, which keeps both sides reading the same layout.
            if (m_bType == 0)
            {
                wLocalPackBuffer.PackInt((int)m_dwMapID);
            }
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex ,  0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = wLocalUnpackBuffer.UnPackByte();	//type:1
            m_szName_arraylen = wLocalUnpackBuffer.UnPackShort();
            m_szName = new byte[(int)m_szName_arraylen];
            m_szName = wLocalUnpackBuffer.UnPackByteArray(m_szName_arraylen);
            m_dwGUID = (uint)wLocalUnpackBuffer.UnPackInt();	//GUID:4
            m_wInvID = (ushort)wLocalUnpackBuffer.UnPackShort();	//word:2

            // For any other type, m_dwMapID is not assigned here and keeps the value the object
            // already held, which is 0 on a fresh instance.
            if (m_bType == 0)
            {
                m_dwMapID = (uint)wLocalUnpackBuffer.UnPackInt();
            }
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Fixed 7-byte body of a 4-byte GUID, a 2-byte id and a 1-byte reply, so Len is 14.
    /// </summary>
    public class CMD_RELATION_INVITATION_ACKCS : ProtocolHead
    {
        public uint m_dwGUID;
        public ushort m_wInvID;
        public byte m_bReply;
        public CMD_RELATION_INVITATION_ACKCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwGUID);	//int:4
            wLocalPackBuffer.PackShort((short)m_wInvID);	//word:2
            wLocalPackBuffer.PackByte(m_bReply);	//BYTE:1
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwGUID = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            m_wInvID = (ushort)wLocalUnpackBuffer.UnPackShort();	//word:2
            m_bReply = wLocalUnpackBuffer.UnPackByte();	//BYTE:1
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Fixed 4-byte body, so Len is 11 and Encode returns buffersize 11.
    /// </summary>
    public class CMD_ACTIVITYBOARD_LISTCS : ProtocolHead
    {
        public uint m_dwRoleId;
        public CMD_ACTIVITYBOARD_LISTCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwRoleId);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The result int comes first, then a short element count, then each ActivityBoardInfo encoded
    /// by itself. The outer packer learns each element's size only from the ref value that the
    /// element's Encode leaves behind.
    /// </summary>
    public class CMD_ACTIVITYBOARD_LISTSC : ProtocolHead
    {
        public int m_dwResult;//0  成功， 1失败
        /// <summary>
        /// This field drives both loops. When encoding it must not exceed m_activityInfo.Length, or
        /// indexing throws; a smaller count encodes only the leading elements.
        /// </summary>
        public short m_activityInfo_arraylen;
        public ActivityBoardInfo[] m_activityInfo;
        public CMD_ACTIVITYBOARD_LISTSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwResult);	//int:4
            wLocalPackBuffer.PackShort(m_activityInfo_arraylen);
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                ActivityBoardInfo pActivityBoardInfo = m_activityInfo[i];
                // buffersize still holds the caller's capacity here, because it is overwritten
                // only after the loop. ii is therefore the space left from the element's start
                // position.
                int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
                int ii = buffersize - wCurrentPosition;
                pActivityBoardInfo.Encode(ref buffer, ref ii, wCurrentPosition);
                // The element writes straight into the shared buffer, so the outer packer's cursor
                // must be moved past it before the next field or element is packed.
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
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//int:4
            m_activityInfo_arraylen = wLocalUnpackBuffer.UnPackShort();
            // A negative count throws here. A count of zero gives an empty array and skips the
            // loop.
            m_activityInfo = new ActivityBoardInfo[(int)m_activityInfo_arraylen];	//struct
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
                ActivityBoardInfo pActivityBoardInfo = new ActivityBoardInfo();
                // Each element decodes from the unpacker's current position against the same
                // tailIndex and returns the bytes it consumed, which the outer unpacker then
                // skips.
                int ii = pActivityBoardInfo.Decode(ref buffer, wCurrentPosition, tailIndex);
                wLocalUnpackBuffer.SetPointOffset(ii);
                m_activityInfo[i] = pActivityBoardInfo;
            }
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Fixed 4-byte body holding one activity id, giving Len 11.
    /// </summary>
    public class CMD_ACTIVITYBOARD_DETAILCS : ProtocolHead
    {
        public uint m_dwActivityID;
        public CMD_ACTIVITYBOARD_DETAILCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwActivityID);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwActivityID = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Unlike the list reply, the result int follows the blocks, so it can be read only after every
    /// block has decoded successfully.
    /// </summary>
    public class CMD_ACTIVITYBOARD_DETAILSC : ProtocolHead
    {
        public short m_blocks_arraylen;
        public ActivityBoardBlock[] m_blocks;
        public int m_dwResult;//0  成功， 1失败
        public CMD_ACTIVITYBOARD_DETAILSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackShort(m_blocks_arraylen);
            for (int i = 0; i < m_blocks_arraylen; i++)
            {
                ActivityBoardBlock pActivityBoardBlock = m_blocks[i];
                int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
                int ii = buffersize - wCurrentPosition;
                pActivityBoardBlock.Encode(ref buffer, ref ii, wCurrentPosition);
                wLocalPackBuffer.SetPointOffset(ii);
            }
            // Packed at whatever position the last block left the cursor; with zero blocks it sits
            // right after the 2-byte count.
            wLocalPackBuffer.PackInt(m_dwResult);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_blocks_arraylen = wLocalUnpackBuffer.UnPackShort();
            m_blocks = new ActivityBoardBlock[(int)m_blocks_arraylen];	//struct
            for (int i = 0; i < m_blocks_arraylen; i++)
            {
                int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
                ActivityBoardBlock pActivityBoardBlock = new ActivityBoardBlock();
                int ii = pActivityBoardBlock.Decode(ref buffer, wCurrentPosition, tailIndex);
                wLocalUnpackBuffer.SetPointOffset(ii);
                m_blocks[i] = pActivityBoardBlock;
            }
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Three 4-byte ids make a 12-byte body and Len 19. Decode reads them back in the same order.
    /// </summary>
    public class CMD_ACTIVITYBOARD_GET_AWARDCS : ProtocolHead
    {
        public uint m_dwActivityID;
        public uint m_dwBlockId;
        public uint m_dwItemId;
        public CMD_ACTIVITYBOARD_GET_AWARDCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwActivityID);	//int:4
            wLocalPackBuffer.PackInt((int)m_dwBlockId);	//int:4
            wLocalPackBuffer.PackInt((int)m_dwItemId);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwActivityID = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            m_dwBlockId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            m_dwItemId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The body is the result int alone, so Len is 11.
    /// </summary>
    public class CMD_ACTIVITYBOARD_GET_AWARDSC : ProtocolHead
    {
        public int m_dwResult;//0  成功， 1失败
        public CMD_ACTIVITYBOARD_GET_AWARDSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwResult);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Same 4-byte layout as the activity-board list request, but as a separate message type.
    /// </summary>
    public class CMD_CHARGEACTIVITYBOARD_LISTCS : ProtocolHead
    {
        public uint m_dwRoleId;
        public CMD_CHARGEACTIVITYBOARD_LISTCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwRoleId);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The layout is result, item count, the ChargeGiftItem elements, and then m_dwAward after the
    /// last element.
    /// </summary>
    public class CMD_CHARGEACTIVITYBOARD_LISTSC : ProtocolHead
    {
        public int m_dwResult;//0  成功， 1失败
        /// <summary>
        /// This field drives both loops. When encoding it must not exceed m_activityInfo.Length,
        /// and a count of 0 leaves a 10-byte body of result, count and award.
        /// </summary>
        public short m_activityInfo_arraylen;
        public ChargeGiftItem[] m_activityInfo;
        public int m_dwAward;//获得的道具id
        public CMD_CHARGEACTIVITYBOARD_LISTSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwResult);	//int:4
            wLocalPackBuffer.PackShort(m_activityInfo_arraylen);
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                ChargeGiftItem pChargeGiftItem = m_activityInfo[i];
                int wCurrentPosition = wLocalPackBuffer.GetCurrentPosition();
                // buffersize is still the incoming capacity at this point, so ii is the space left
                // from where this item starts.
                int ii = buffersize - wCurrentPosition;
                pChargeGiftItem.Encode(ref buffer, ref ii, wCurrentPosition);
                wLocalPackBuffer.SetPointOffset(ii);
            }
            // Follows the variable-length item list, so its offset depends on the encoded size of
            // every item before it.
            wLocalPackBuffer.PackInt(m_dwAward);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//int:4
            m_activityInfo_arraylen = wLocalUnpackBuffer.UnPackShort();
            m_activityInfo = new ChargeGiftItem[(int)m_activityInfo_arraylen];	//struct
            for (int i = 0; i < m_activityInfo_arraylen; i++)
            {
                int wCurrentPosition = wLocalUnpackBuffer.GetCurrentPosition();
                ChargeGiftItem pChargeGiftItem = new ChargeGiftItem();
                // Each item returns the bytes it consumed, and the outer unpacker skips them so
                // that m_dwAward is read from the right place.
                int ii = pChargeGiftItem.Decode(ref buffer, wCurrentPosition, tailIndex);
                wLocalUnpackBuffer.SetPointOffset(ii);
                m_activityInfo[i] = pChargeGiftItem;
            }
            m_dwAward = wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// Fixed 4-byte body holding one role id, giving Len 11.
    /// </summary>
    public class CMD_CHARGEACTIVITYBOARD_GET_AWARDCS : ProtocolHead
    {
        public uint m_dwRoleId;
        public CMD_CHARGEACTIVITYBOARD_GET_AWARDCS()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt((int)m_dwRoleId);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleId = (uint)wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }
    /// <summary>
    /// The body is a single result int, so Len is 11.
    /// </summary>
    public class CMD_CHARGEACTIVITYBOARD_GET_AWARDSC : ProtocolHead
    {
        public int m_dwResult;//0  成功， 1失败
        public CMD_CHARGEACTIVITYBOARD_GET_AWARDSC()
        {
        }
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer wLocalPackBuffer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            wLocalPackBuffer.PackInt(m_dwResult);	//int:4
            buffersize = wLocalPackBuffer.GetSize();
            Len = (ushort)(buffersize + 7);
            int wStartIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref wStartIndex , 0);
        }
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer wLocalUnpackBuffer = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwResult = wLocalUnpackBuffer.UnPackInt();	//int:4
            int wReadNum = wLocalUnpackBuffer.GetSize();
            Len = (ushort)(wReadNum + 7);
            int wStartIndex = 7;
            base.Decode(ref buffer, 0, wStartIndex);
            return wReadNum;
        }
    }

}
