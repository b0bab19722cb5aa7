/*
 * Serializes game messages to and from a byte buffer: equipment forge and assemble, tattoo upgrade
 * and extend, shop sale and repurchase lists, buy, sell, repurchase and result, and purchase and
 * order messages. Every class follows the same cycle. Encode packs the body with a TPackBuffer
 * starting 7 bytes past startIndex, measures it, stores body plus 7 in Len, then has
 * ProtocolHead.Encode write the 7-byte header at index 0. Decode mirrors this with a TUnpackBuffer
 * and returns only the body size. Fields carry no tags, so each class's Encode and Decode must
 * list its fields in the same order. Lists and byte arrays are sent as a short count followed by
 * the elements.
 */
namespace CProto
{
    /// <summary>
    /// Body layout: the object ID as an int, then container type, container position and the
    /// success flag as single bytes, in that order.
    /// </summary>
    public class CMD_EQUIP_FORGECS : ProtocolHead
    {
        /// <summary>
        /// Stored as uint but sent through PackInt. An unchecked cast keeps the bit pattern, so
        /// values above int.MaxValue go out negative and come back intact after the uint cast in
        /// Decode.
        /// </summary>
        public uint   m_dwObjectID;            //物品ID
        public byte   m_bConType;              //物品容器类型
        public byte   m_bConPos;               //物品容器位置
        public byte   m_bMakeSucc;             //成功失败

        public CMD_EQUIP_FORGECS()
        {
        }

        /// <summary>
        /// On entry buffersize is the room the packer may use; on return it is the total message
        /// length, header included. startIndex locates the body only.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The +7 leaves the leading bytes free for the header that base.Encode writes after
            // the body size is known.
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwObjectID);
            package.PackByte(m_bConType);
            package.PackByte(m_bConPos);
            package.PackByte(m_bMakeSucc);

            // GetSize gives the bytes packed since the body start. buffersize is reused to carry
            // that value out.
            buffersize = package.GetSize();
            // Len is the header plus the body. If PackInt writes four bytes, this body is 4 + 1 +
            // 1 + 1 = 7 and Len is 14. Len is a ushort, so a total above 65535 wraps.
            Len = (ushort)(buffersize + 7);
            // A local copy of the header size is passed by ref, so any change base.Encode makes to
            // it does not reach buffersize.
            int offset = 7;

            // Callers read buffersize as the number of bytes to send, so it must include the 7
            // header bytes.
            buffersize = buffersize + 7;
            // The header is written at index 0, not at startIndex. Len is assigned before this
            // call so the value is already set when the header is encoded.
            base.Encode(ref buffer, ref offset, 0);
        }

        /// <summary>
        /// Reads the body from startIndex + 7 up to tailIndex, then the header from the first 7
        /// bytes of the buffer. Returns the body size without the header.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Reads must follow the exact order Encode packs: int, then three bytes. Swapping any
            // two lines would shift every later field.
            m_dwObjectID = (uint)package.UnPackInt();
            m_bConType = package.UnPackByte();
            m_bConPos = package.UnPackByte();
            m_bMakeSucc = package.UnPackByte();

            // Body bytes consumed. Len below recomputes the full length from it rather than taking
            // it from the header.
            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            // The header is parsed from index 0 with size 7, matching where Encode wrote it.
            base.Decode(ref buffer, 0, offset);

            // Only the body length is returned. A caller that needs the full span adds 7 or reads
            // Len.
            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: object ID int, container type, container position, lock flag, cooldown int,
    /// count int, result byte. Decode reads them back in this same order.
    /// </summary>
    public class CMD_EQUIP_FORGESC : ProtocolHead
    {
        public uint   m_dwObjectID;           //物品ID
        public byte   m_bConType;             //物品容器类型
        public byte   m_bConPos;              //物品容器位置
        public byte   m_bIsLocked;            //锻造锁定
        /// <summary>
        /// Like the other uint fields, this is sent as a 4-byte int and restored by the uint cast
        /// on decode.
        /// </summary>
        public uint   m_dwCoolDownTime;       //锻造冷却时间

        public uint   m_dwCount;               //锻造次数
        /// <summary>
        /// The result byte is packed last, after the count, so it lands at the end of the body.
        /// </summary>
        public byte    m_bResult;

        public CMD_EQUIP_FORGESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // Same framing as every class here: the body starts 7 bytes in and the header is
            // written afterwards.
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwObjectID);
            package.PackByte(m_bConType);
            package.PackByte(m_bConPos);
            package.PackByte(m_bIsLocked);
            package.PackInt((int)m_dwCoolDownTime);
            package.PackInt((int)m_dwCount);
            package.PackByte(m_bResult);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            // Converts the body size into the total length the caller must send.
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwObjectID = (uint)package.UnPackInt();
            m_bConType = package.UnPackByte();
            m_bConPos = package.UnPackByte();
            m_bIsLocked = package.UnPackByte();
            m_dwCoolDownTime = (uint)package.UnPackInt();
            m_dwCount = (uint)package.UnPackInt();
            // The last read, which mirrors the last PackByte in Encode.
            m_bResult = package.UnPackByte();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: base equipment ID int, role ID int, container type byte, container position
    /// byte, gold flag byte, assemble item ID int, assemble position int.
    /// </summary>
    public class CMD_EQUIP_ASSEMBLECS : ProtocolHead
    {
        public uint            m_dwBaseEquipID;     //被熔装备ID
        public uint            m_dwRoleID;          //角色ID
        public byte            m_bConType;          //物品容器类型
        public byte            m_bConPos;           //被熔物品容器位置
        /// <summary>
        /// Sent as one byte; the encoder applies no range check, so the receiving side decides what
        /// nonzero means.
        /// </summary>
        public byte            m_bIsConsumeGold;
        public uint            m_dwAssembleID;      //熔装物品ID
        /// <summary>
        /// Unlike the byte-sized m_bConPos, this position takes a full int on the wire, so the two
        /// position fields are not interchangeable.
        /// </summary>
        public uint            m_dwAssemblePos;     //熔装物品容器位置

        public CMD_EQUIP_ASSEMBLECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwBaseEquipID);
            package.PackInt((int)m_dwRoleID);
            package.PackByte(m_bConType);
            package.PackByte(m_bConPos);
            package.PackByte(m_bIsConsumeGold);
            package.PackInt((int)m_dwAssembleID);
            package.PackInt((int)m_dwAssemblePos);

            // Body size after seven fields, covering both 4-byte and 1-byte widths.
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwBaseEquipID = (uint)package.UnPackInt();
            m_dwRoleID = (uint)package.UnPackInt();
            m_bConType = package.UnPackByte();
            m_bConPos = package.UnPackByte();
            // The gold flag sits between the position byte and the assemble ID. Reading it
            // anywhere else would misalign both ints that follow.
            m_bIsConsumeGold = package.UnPackByte();
            m_dwAssembleID = (uint)package.UnPackInt();
            m_dwAssemblePos = (uint)package.UnPackInt();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: assemble ID int, base equipment ID int, result byte, assemble position int. The
    /// result byte sits in the middle, so the last int starts at an odd offset.
    /// </summary>
    public class CMD_EQUIP_ASSEMBLESC : ProtocolHead
    {
        public uint            m_dwAssembleID;          //熔装物品ID
        public uint            m_dwBaseEquipID;         //被熔装备ID
        public byte            m_bResult;               //操作结果
        public uint            m_dwAssemblePos;         //熔装物品容器位置

        public CMD_EQUIP_ASSEMBLESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // Field order here must match the reads in Decode: two ints, a byte, then an int.
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwAssembleID);
            package.PackInt((int)m_dwBaseEquipID);
            package.PackByte(m_bResult);
            package.PackInt((int)m_dwAssemblePos);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwAssembleID = (uint)package.UnPackInt();
            m_dwBaseEquipID = (uint)package.UnPackInt();
            // Read between the two ID ints and the position int, mirroring Encode.
            m_bResult = package.UnPackByte();
            m_dwAssemblePos = (uint)package.UnPackInt();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: role ID int followed by a single position byte.
    /// </summary>
    public class CMD_TATTOO_UPGRADECS : ProtocolHead 
    {
        public uint   m_dwRoleID;
        public byte   m_bPos;
        public CMD_TATTOO_UPGRADECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwRoleID);
            package.PackByte(m_bPos);
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            // Writes the header at index 0 after Len has been set from the packed body.
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Read first because Encode packs the role ID before the position.
            m_dwRoleID = (uint)package.UnPackInt();
            m_bPos = package.UnPackByte();
            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return packageSize;
        }
    }

    /// <summary>
    /// Body layout starts with the result byte, then role ID int, position byte, level byte, and
    /// three ints for the current values and the amount needed to upgrade.
    /// </summary>
    public class CMD_TATTOO_UPGRADESC : ProtocolHead
    {
        public byte      m_bResult;
        public uint      m_dwRoleID;
        public byte      m_bPos;
        /// <summary>
        /// The level is one byte, so it carries values from 0 to 255 only.
        /// </summary>
        public byte      m_bLevel;
        public uint      m_dwSoulforce;  //当前灵气值
        public uint      m_dwCapacity;   //当前灵力值
        public uint      m_dwUpgradeNeeded;//升级到下一阶段需要的灵力值
        public CMD_TATTOO_UPGRADESC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The result is packed first, unlike the forge and assemble replies where it comes
            // later.
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bResult);
            package.PackInt((int)m_dwRoleID);
            package.PackByte(m_bPos);
            package.PackByte(m_bLevel);
            package.PackInt((int)m_dwSoulforce);
            package.PackInt((int)m_dwCapacity);
            package.PackInt((int)m_dwUpgradeNeeded);
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The first body byte is the result, mirroring the first PackByte in Encode.
            m_bResult = package.UnPackByte();
            m_dwRoleID = (uint)package.UnPackInt();
            m_bPos = package.UnPackByte();
            m_bLevel = package.UnPackByte();
            m_dwSoulforce = (uint)package.UnPackInt();
            m_dwCapacity = (uint)package.UnPackInt();
            // The last of the three trailing ints. A short body makes this read run past the data
            // that was sent.
            m_dwUpgradeNeeded = (uint)package.UnPackInt();
            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return packageSize;
        }
    }

    /// <summary>
    /// The body is one byte, so Len comes out as 8 when PackByte writes a single byte.
    /// </summary>
    public class CMD_TATTOO_EXTENDSC : ProtocolHead
    {
        public byte    m_bPackNum;
        public CMD_TATTOO_EXTENDSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bPackNum);
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The only body field; the returned size is whatever the unpacker advanced for this
            // one byte.
            m_bPackNum = package.UnPackByte();
            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            base.Decode(ref buffer, 0, offset);
            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: shop ID byte, a short count, then that many SaleItem bodies packed one after
    /// another. Each SaleItem encodes and decodes itself at the current position.
    /// </summary>
    public class CMD_TRADE_SALELISTSC : ProtocolHead
    {
        public byte   m_bShopID;                 //商店ID
        /// <summary>
        /// This count drives both loops, not m_saleList.Length. It must be set to no more than the
        /// array length before Encode, or indexing m_saleList throws IndexOutOfRangeException.
        /// </summary>
        public short  m_saleList_arraylen;       //出售列表项
        public SaleItem [] m_saleList;

        public CMD_TRADE_SALELISTSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bShopID);

            package.PackShort(m_saleList_arraylen);
            // With a count of 0 only the shop ID and the count are sent. A null m_saleList with a
            // positive count throws NullReferenceException here.
            for (int i = 0; i < (int)m_saleList_arraylen; ++i)
            {
                // Each item is packed in array order, and Decode rebuilds the array in that same
                // order.
                SaleItem Sub = (SaleItem)m_saleList[i];
                // The element's encoder is given the packer's current position as its start, so it
                // writes directly after the previous field.
                int subStart = package.GetCurrentPosition();
                // The room left for the element is the caller's buffersize less the current
                // position.
                int subsize = buffersize - subStart;
                // On return subsize holds the bytes this element wrote, and the next line moves
                // the packer past them so the following element does not overwrite it.
                Sub.Encode(ref buffer, ref subsize, subStart);
                package.SetPointOffset(subsize);
            }

            // Taken after the loop, so the size includes every element the loop advanced over.
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bShopID = package.UnPackByte();

            // The count is read before the array is built, and the loop then reads exactly that
            // many items.
            m_saleList_arraylen = package.UnPackShort();
            // A count of 0 gives an empty array. A negative count from the wire makes this
            // allocation throw OverflowException.
            m_saleList = new SaleItem[(int)m_saleList_arraylen];
            for (int i = 0; i < (int)m_saleList_arraylen; ++i)
            {
                int subStart = package.GetCurrentPosition();
                SaleItem Sub = new SaleItem();
                // The element reads from the current position up to the same tailIndex. The size
                // it returns is all that moves the unpacker on, so a wrong size misaligns every
                // later item.
                int subsize = Sub.Decode(ref buffer, subStart, tailIndex);
                package.SetPointOffset(subsize);

                // Items are stored at the same index they had when encoded.
                m_saleList[i] = Sub;
            }


            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }
    /// <summary>
    /// Same list framing as the sale list, with no shop ID: a short count, then that many
    /// RepurchaseItem bodies back to back.
    /// </summary>
    public class CMD_TRADE_REPURCHASELISTSC : ProtocolHead
    {
        public short m_repurchaseList_arraylen;
        public RepurchaseItem [] m_repurchaseList;

        public CMD_TRADE_REPURCHASELISTSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackShort(m_repurchaseList_arraylen);
            // Iterates by the count field, so m_repurchaseList must hold at least that many
            // entries.
            for (int i = 0; i < (int)m_repurchaseList_arraylen; ++i)
            {
                RepurchaseItem Sub = (RepurchaseItem)m_repurchaseList[i];
                int subStart = package.GetCurrentPosition();
                // Room for the element is the caller's buffersize minus the current position, as
                // in the sale list.
                int subsize = buffersize - subStart;
                Sub.Encode(ref buffer, ref subsize, subStart);
                package.SetPointOffset(subsize);
            }

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_repurchaseList_arraylen = package.UnPackShort();
            // A negative count throws OverflowException here; 0 yields an empty list.
            m_repurchaseList = new RepurchaseItem[(int)m_repurchaseList_arraylen];
            for (int i = 0; i < (int)m_repurchaseList_arraylen; ++i)
            {
                int subStart = package.GetCurrentPosition();
                RepurchaseItem Sub = new RepurchaseItem();
                // The returned size advances the unpacker, so it must equal the bytes this
                // RepurchaseItem actually occupies.
                int subsize = Sub.Decode(ref buffer, subStart, tailIndex);
                package.SetPointOffset(subsize);

                m_repurchaseList[i] = Sub;
            }


            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }
    /// <summary>
    /// Body is the shop ID alone, one byte.
    /// </summary>
    public class CMD_TRADE_REQ_SALELISTCS : ProtocolHead
    {
        public byte   m_bShopID;            //商店ID

        public CMD_TRADE_REQ_SALELISTCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bShopID);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bShopID = package.UnPackByte();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body is one byte, so only IDs from 0 to 255 fit.
    /// </summary>
    public class CMD_TRADE_BUYCS : ProtocolHead
    {
        public byte   m_bCommID;            //物品ID

        public CMD_TRADE_BUYCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bCommID);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bCommID = package.UnPackByte();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: position byte, item ID as a short, count as an int.
    /// </summary>
    public class CMD_TRADE_SELLCS : ProtocolHead
    {
        public byte   m_bPos;               //物品背包位置
        /// <summary>
        /// A ushort sent through PackShort. For example 40000 is cast to -25536 on the way out and
        /// back to 40000 by the ushort cast in Decode.
        /// </summary>
        public ushort m_wItemID;            //玩家需要出售物品ID
        public uint   m_dwCount;            //出售数量

        public CMD_TRADE_SELLCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bPos);
            package.PackShort((short)m_wItemID);
            package.PackInt((int)m_dwCount);

            // Body size after a byte, a short and an int.
            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bPos = package.UnPackByte();
            // The ushort cast restores values above short.MaxValue that were packed as negative
            // shorts.
            m_wItemID = (ushort)package.UnPackShort();
            m_dwCount = (uint)package.UnPackInt();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }
    /// <summary>
    /// Same field layout and order as the sell request, so the two differ only by class, not by
    /// body shape.
    /// </summary>
    public class CMD_TRADE_REPURCHASECS : ProtocolHead
    {
        public byte m_bPos;               //物品背包位置
        public ushort m_wItemID;            //玩家需要出售物品ID
        public uint m_dwCount;            //出售数量

        public CMD_TRADE_REPURCHASECS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bPos);
            package.PackShort((short)m_wItemID);
            package.PackInt((int)m_dwCount);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bPos = package.UnPackByte();
            // Same short-to-ushort round trip as the sell request.
            m_wItemID = (ushort)package.UnPackShort();
            m_dwCount = (uint)package.UnPackInt();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body is the single result byte.
    /// </summary>
    public class CMD_TRADE_RESULTSC : ProtocolHead
    {
        public byte   m_bResult;            //交易结果

        public CMD_TRADE_RESULTSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bResult);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // The only body field.
            m_bResult = package.UnPackByte();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body is a single shop ID byte, the same shape as the sale list request.
    /// </summary>
    public class CMD_TRADE_SHOP_STATUSCS : ProtocolHead
    {
        public byte m_bShopID;

        public CMD_TRADE_SHOP_STATUSCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackByte(m_bShopID);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bShopID = package.UnPackByte();

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: item ID int, receipt length short, then the receipt bytes. The length is packed
    /// separately from the bytes.
    /// </summary>
    public class CMD_TRADE_IAPCS : ProtocolHead
    {
        public uint   m_dwItemId;           //请求物品ID
        /// <summary>
        /// Must equal m_szReceipt.Length before Encode. Decode reads exactly this many bytes, so a
        /// mismatch misplaces anything after the receipt.
        /// </summary>
        public short  m_szReceipt_arraylen;
        /// <summary>
        /// Raw bytes. No text encoding is applied in this class.
        /// </summary>
        public byte     [] m_szReceipt;

        public CMD_TRADE_IAPCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt((int)m_dwItemId);
            package.PackShort(m_szReceipt_arraylen);
            package.PackByteArray(ref m_szReceipt);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwItemId = (uint)package.UnPackInt();
            // The length prefix is read before the bytes it governs.
            m_szReceipt_arraylen = package.UnPackShort();
            // A negative length read from the wire makes this array creation throw
            // OverflowException.
            m_szReceipt = new byte[(int)m_szReceipt_arraylen];
            // The array kept is the one UnPackByteArray returns for the given length.
            m_szReceipt = package.UnPackByteArray(m_szReceipt_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: status as a full int, then a short receipt length and the receipt bytes.
    /// </summary>
    public class CMD_TRADE_IAPSC : ProtocolHead
    {
        /// <summary>
        /// Packed with PackInt as four bytes, not as a single byte.
        /// </summary>
        public int m_bStatus;
        public short m_szReceipt_arraylen;
        public byte[] m_szReceipt;

        public CMD_TRADE_IAPSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt(m_bStatus);
            package.PackShort(m_szReceipt_arraylen);
            package.PackByteArray(ref m_szReceipt);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bStatus = package.UnPackInt();
            m_szReceipt_arraylen = package.UnPackShort();
            m_szReceipt = new byte[(int)m_szReceipt_arraylen];
            // The receipt is whatever UnPackByteArray returns for the length just read.
            m_szReceipt = package.UnPackByteArray(m_szReceipt_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body is a short count followed by that many IAPItem bodies, each written and read by the
    /// item itself.
    /// </summary>
    public class CMD_TRADE_IAP_INFOSC : ProtocolHead
    {
        public short  m_oItems_arraylen;      //物品
        public IAPItem [] m_oItems;

        public CMD_TRADE_IAP_INFOSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackShort(m_oItems_arraylen);
            // The loop trusts m_oItems_arraylen, so m_oItems must hold at least that many non-null
            // items.
            for (int i = 0; i < (int)m_oItems_arraylen; ++i)
            {
                IAPItem Sub = (IAPItem)m_oItems[i];
                int subStart = package.GetCurrentPosition();
                int subsize = buffersize - subStart;
                // subsize goes in as the remaining room and comes back as the bytes this item
                // wrote.
                Sub.Encode(ref buffer, ref subsize, subStart);
                package.SetPointOffset(subsize);
            }

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_oItems_arraylen = package.UnPackShort();
            // A negative count throws OverflowException on allocation; 0 gives an empty array.
            m_oItems = new IAPItem[(int)m_oItems_arraylen];
            for (int i = 0; i < (int)m_oItems_arraylen; ++i)
            {
                int subStart = package.GetCurrentPosition();
                IAPItem Sub = new IAPItem();
                // The item's returned size is what advances the unpacker to the next item.
                int subsize = Sub.Decode(ref buffer, subStart, tailIndex);
                package.SetPointOffset(subsize);

                m_oItems[i] = Sub;
            }


            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            
            base.Decode(ref buffer, 0, offset);
            
            return packageSize;
        }
    }

    /// <summary>
    /// Body is one length-prefixed byte array: a short length, then the product ID bytes.
    /// </summary>
    public class CMD_TRADE_91_ORDERCS : ProtocolHead
    {
        /// <summary>
        /// Must match m_szProductId.Length, since the receiver reads that many bytes after it.
        /// </summary>
        public short   m_szProductId_arraylen;
        public byte[] m_szProductId;

        public CMD_TRADE_91_ORDERCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackShort(m_szProductId_arraylen);
            package.PackByteArray(ref m_szProductId);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;

            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);//package的起始位置为先除去MsgHead大小
            m_szProductId_arraylen = package.UnPackShort();
            // A negative length from the wire throws OverflowException here.
            m_szProductId = new byte[(int)m_szProductId_arraylen];
            m_szProductId = package.UnPackByteArray(m_szProductId_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body holds two length-prefixed byte arrays back to back: the order ID first, then the
    /// product ID. Each length must match its own array.
    /// </summary>
    public class CMD_TRADE_91_ORDERSC : ProtocolHead
    {
        public short   m_szOrderId_arraylen;
        public byte[] m_szOrderId;        //订单ID
        public short   m_szProductId_arraylen;
        public byte[] m_szProductId;

        public CMD_TRADE_91_ORDERSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackShort(m_szOrderId_arraylen);
            package.PackByteArray(ref m_szOrderId);
            package.PackShort(m_szProductId_arraylen);
            package.PackByteArray(ref m_szProductId);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;

            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);//package的起始位置为先除去MsgHead大小
            // The order ID length is read first. If it is wrong, the product ID length is read
            // from the wrong offset.
            m_szOrderId_arraylen = package.UnPackShort();
            m_szOrderId = new byte[(int)m_szOrderId_arraylen];
            m_szOrderId = package.UnPackByteArray(m_szOrderId_arraylen);
            // Starts right after the order ID bytes, so its position depends on the first length
            // being correct.
            m_szProductId_arraylen = package.UnPackShort();
            m_szProductId = new byte[(int)m_szProductId_arraylen];
            m_szProductId = package.UnPackByteArray(m_szProductId_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;
            
            base.Decode(ref buffer, 0, offset);
            
            return packageSize;
        }
    }

    /// <summary>
    /// Same body shape as the other product request: a short length, then the product ID bytes.
    /// </summary>
    public class CMD_TRADE_PP_ORDERCS : ProtocolHead
    {
        public short   m_szProductId_arraylen;
        public byte[] m_szProductId;

        public CMD_TRADE_PP_ORDERCS()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackShort(m_szProductId_arraylen);
            package.PackByteArray(ref m_szProductId);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;

            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);//package的起始位置为先除去MsgHead大小
            // A negative value makes the next allocation throw OverflowException.
            m_szProductId_arraylen = package.UnPackShort();
            m_szProductId = new byte[(int)m_szProductId_arraylen];
            m_szProductId = package.UnPackByteArray(m_szProductId_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }

    /// <summary>
    /// Body layout: four ints for order, zone, role and amount, then a short length and the product
    /// ID bytes.
    /// </summary>
    public class CMD_TRADE_PP_ORDERSC : ProtocolHead
    {
        /// <summary>
        /// These four fields are signed ints and are packed with no cast.
        /// </summary>
        public int m_dwOrderId;
        public int m_dwZoneId;
        public int m_dwRoleId;
        public int m_dwAmount;

        public short   m_szProductId_arraylen;
        public byte[] m_szProductId;

        public CMD_TRADE_PP_ORDERSC()
        {
        }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The ints are packed before the array, so the array's length prefix follows the
            // fourth int directly.
            Protocol.TPackBuffer package = new Protocol.TPackBuffer(ref buffer, buffersize, startIndex + 7);
            package.PackInt(m_dwOrderId);
            package.PackInt(m_dwZoneId);
            package.PackInt(m_dwRoleId);
            package.PackInt(m_dwAmount);
            package.PackShort(m_szProductId_arraylen);
            package.PackByteArray(ref m_szProductId);

            buffersize = package.GetSize();
            Len = (ushort)(buffersize + 7);
            int offset = 7;

            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref offset, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            Protocol.TUnpackBuffer package = new Protocol.TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);//package的起始位置为先除去MsgHead大小
            m_dwOrderId = package.UnPackInt();
            m_dwZoneId = package.UnPackInt();
            m_dwRoleId = package.UnPackInt();
            // The last fixed-width field before the variable-length product ID.
            m_dwAmount = package.UnPackInt();
            m_szProductId_arraylen = package.UnPackShort();
            m_szProductId = new byte[(int)m_szProductId_arraylen];
            // The product ID is read last, using the length just unpacked.
            m_szProductId = package.UnPackByteArray(m_szProductId_arraylen);

            int packageSize = package.GetSize();
            Len = (ushort)(packageSize + 7);
            int offset = 7;

            base.Decode(ref buffer, 0, offset);

            return packageSize;
        }
    }
}
