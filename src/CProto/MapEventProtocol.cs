/*
 * Converts a set of fixed-layout messages to and from byte buffers, one class per message, all
 * following the same pattern on top of ProtocolHead. Encode packs the body fields in declaration
 * order with TPackBuffer, starting 7 bytes past startIndex. It then sets Len to the body size plus
 * 7 and has the base class write its header at index 0. Decode mirrors this with TUnpackBuffer
 * over the same shifted range up to tailIndex and returns the body size only. Arrays travel as a
 * short count followed by the elements, and nested types encode or decode themselves at the
 * packer's current position. Each class's Encode and Decode must read and write the same fields in
 * the same order, or every later field shifts.
 */
using CProto;
using Protocol;

namespace CProto
{
    /// <summary>
    /// Message whose body is a single unsigned 32-bit value; it shows the Encode/Decode pattern
    /// that every class below repeats.
    /// </summary>
    public class CMD_DUNGEON_LORDBOSS_INFOSC : ProtocolHead
    {
        /// <summary>
        /// Sent as the raw bit pattern of an int, so the full uint range survives a round trip.
        /// </summary>
        public uint m_dwCountdown;

        public CMD_DUNGEON_LORDBOSS_INFOSC() : base() { }

        /// <summary>
        /// On entry buffersize is the space the packer may use; on exit it is the total bytes
        /// written, header included.
        /// </summary>
        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            // The body starts 7 bytes past startIndex so the header can be written in front of it
            // once the body size is known.
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The unchecked cast keeps the bits rather than the value: 4294967295 packs as -1, and
            // Decode's matching cast turns -1 back into 4294967295.
            packer.PackInt(unchecked((int)m_dwCountdown));
            // From here buffersize holds only the body size reported by the packer, no longer the
            // capacity passed in.
            buffersize = packer.GetSize();
            // Len is computed after the body because it depends on the body size; if the body
            // packs to 4 bytes, Len is 11. The ushort cast wraps totals above 65535, so a
            // 65530-byte body gives Len 1.
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            // buffersize now reports header plus body, 11 in the 4-byte example, which is what
            // callers receive through the ref parameter.
            buffersize = buffersize + 7;
            // The header goes last, at index 0 with 7 passed by reference, so it carries the Len
            // set just above.
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        /// <summary>
        /// Reads fields in exactly the order Encode wrote them; reading past tailIndex is left to
        /// TUnpackBuffer.
        /// </summary>
        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwCountdown = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            // Len is rebuilt from the body bytes actually consumed plus the 7 header bytes, before
            // the header itself is read.
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            // The return value excludes the 7 header bytes, unlike the buffersize Encode reports.
            return size;
        }
    }
}

namespace CProto
{
    /// <summary>
    /// Message carrying a byte, a uint and a count-prefixed list of MapEvent values, each of which
    /// serializes itself.
    /// </summary>
    public class CMD_MAPEVENT_LOADSC : ProtocolHead
    {
        public byte m_bType;
        public uint m_dwOwner;
        /// <summary>
        /// Must not exceed m_events.Length when encoding; it is what goes on the wire, not the
        /// array length.
        /// </summary>
        public short m_events_arraylen;
        public MapEvent[] m_events;

        public CMD_MAPEVENT_LOADSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackByte(m_bType);
            packer.PackInt(unchecked((int)m_dwOwner));
            // The loop runs on the count field, so a count larger than the array throws
            // IndexOutOfRangeException, a smaller one silently drops trailing elements, and a
            // count of 0 sends nothing even if m_events is null.
            packer.PackShort(m_events_arraylen);
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                MapEvent tmpclass = m_events[i];
                // Each element is written directly at the packer's current position rather than
                // through the packer.
                int tmp = packer.GetCurrentPosition();
                // buffersize still holds the capacity here, so this is the space left for the
                // element from its start position.
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                // Whatever the element's Encode reports through offset is passed to
                // SetPointOffset, so the next element and later fields are packed after the
                // element's bytes.
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bType = unpacker.UnPackByte();
            m_dwOwner = unchecked((uint)unpacker.UnPackInt());
            m_events_arraylen = unpacker.UnPackShort();
            // A negative count read from the buffer throws OverflowException here; a count of 0
            // yields an empty array and no loop iterations.
            m_events = new MapEvent[m_events_arraylen];
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                // Each element decodes from the unpacker's current position and must finish before
                // the next starts, since the next start depends on it.
                int point = unpacker.GetCurrentPosition();
                MapEvent tmp = new MapEvent();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                // The element's Decode return value moves the unpacker past the element; a wrong
                // value misaligns every following element and field.
                unpacker.SetPointOffset(offset);
                m_events[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message with a uint, a count-prefixed list of MapEventUpdate values and a count-prefixed
    /// list of uint identifiers, in that order on the wire.
    /// </summary>
    public class CMD_MAPEVENT_TOUCHSC : ProtocolHead
    {
        public uint m_dwNodeID;
        public short m_updatedEvents_arraylen;
        public MapEventUpdate[] m_updatedEvents;
        public short m_touchedEvents_arraylen;
        /// <summary>
        /// Each entry is sent as the bit pattern of an int, the same way as the single uint fields.
        /// </summary>
        public uint[] m_touchedEvents;

        public CMD_MAPEVENT_TOUCHSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwNodeID));
            packer.PackShort(m_updatedEvents_arraylen);
            // Updates are encoded one by one at the packer's position, as in the MapEvent list
            // above.
            for (int i = 0; i < m_updatedEvents_arraylen; ++i)
            {
                MapEventUpdate tmpclass = m_updatedEvents[i];
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            // The second count is packed only after every update is written, so its position
            // depends on the total size of the updates.
            packer.PackShort(m_touchedEvents_arraylen);
            // Plain uint entries go through the packer directly, with no nested Encode call; the
            // count field again controls the loop rather than the array length.
            for (int i = 0; i < m_touchedEvents_arraylen; ++i)
            {
                packer.PackInt(unchecked((int)m_touchedEvents[i]));
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwNodeID = unchecked((uint)unpacker.UnPackInt());
            m_updatedEvents_arraylen = unpacker.UnPackShort();
            m_updatedEvents = new MapEventUpdate[m_updatedEvents_arraylen];
            for (int i = 0; i < m_updatedEvents_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                MapEventUpdate tmp = new MapEventUpdate();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                m_updatedEvents[i] = tmp;
            }
            // This count is only found correctly if each MapEventUpdate.Decode consumed exactly
            // its own bytes; otherwise it is read from the wrong position.
            m_touchedEvents_arraylen = unpacker.UnPackShort();
            // A negative count throws OverflowException here, as with the first list.
            m_touchedEvents = new uint[m_touchedEvents_arraylen];
            for (int i = 0; i < m_touchedEvents_arraylen; ++i)
            {
                m_touchedEvents[i] = unchecked((uint)unpacker.UnPackInt());
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is one uint identifier.
    /// </summary>
    public class CMD_MAPEVENT_ACTIVATECS : ProtocolHead
    {
        public uint m_dwEventID;

        public CMD_MAPEVENT_ACTIVATECS() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Same bit-preserving cast as the other uint fields, so values above int.MaxValue
            // round-trip intact.
            packer.PackInt(unchecked((int)m_dwEventID));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwEventID = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose tail depends on m_wEventType: 2 adds a TreasureEventResult, 1 adds a
    /// MonsterEventResult, and any other value ends the body after the type.
    /// </summary>
    public class CMD_MAPEVENT_RESULTSC : ProtocolHead
    {
        public uint m_dwEventID;
        public byte m_bResult;
        /// <summary>
        /// Selects which nested result is present; on the wire it precedes either result so Decode
        /// can choose before reading further.
        /// </summary>
        public ushort m_wEventType;
        public TreasureEventResult m_treasureEventResult;
        public MonsterEventResult m_monsterEventResult;

        public CMD_MAPEVENT_RESULTSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwEventID));
            packer.PackByte(m_bResult);
            // The short cast keeps the bits: 40000 packs as -25536, and Decode's ushort cast
            // restores 40000.
            packer.PackShort((short)m_wEventType);
            // The two checks are independent but cannot both match, so at most one nested result
            // is written.
            if (m_wEventType == 2)
            {
                // m_treasureEventResult must be set whenever the type is 2, since its Encode is
                // called unconditionally in this branch.
                TreasureEventResult tmpclass = m_treasureEventResult;
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            if (m_wEventType == 1)
            {
                // Likewise m_monsterEventResult must be set whenever the type is 1; the other
                // result field is not written and may be null.
                MonsterEventResult tmpclass = m_monsterEventResult;
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwEventID = unchecked((uint)unpacker.UnPackInt());
            m_bResult = unpacker.UnPackByte();
            m_wEventType = (ushort)unpacker.UnPackShort();
            // Only the branch matching the decoded type allocates its result, so the other result
            // field keeps whatever value it had before this call.
            if (m_wEventType == 2)
            {
                m_treasureEventResult = new TreasureEventResult();
                int point = unpacker.GetCurrentPosition();
                int offset = m_treasureEventResult.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
            }
            // A type other than 1 or 2 reads no further body bytes, and size then covers only the
            // first three fields.
            if (m_wEventType == 1)
            {
                m_monsterEventResult = new MonsterEventResult();
                int point = unpacker.GetCurrentPosition();
                int offset = m_monsterEventResult.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is only a count-prefixed list of MapEvent values, laid out as in the list
    /// of the load message.
    /// </summary>
    public class CMD_MAPEVENT_ADDSC : ProtocolHead
    {
        public short m_events_arraylen;
        public MapEvent[] m_events;

        public CMD_MAPEVENT_ADDSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // The count is written first so Decode can size the array before reading elements.
            packer.PackShort(m_events_arraylen);
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                MapEvent tmpclass = m_events[i];
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                // The packer is advanced past each element so the reported size includes it.
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_events_arraylen = unpacker.UnPackShort();
            // A negative count throws OverflowException; 0 gives an empty array.
            m_events = new MapEvent[m_events_arraylen];
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                MapEvent tmp = new MapEvent();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                m_events[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is a count-prefixed list of uint identifiers sent as raw int bits.
    /// </summary>
    public class CMD_MAPEVENT_REMOVESC : ProtocolHead
    {
        public short m_events_arraylen;
        public uint[] m_events;

        public CMD_MAPEVENT_REMOVESC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackShort(m_events_arraylen);
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                // Each identifier goes straight through the packer; the count field, not the array
                // length, decides how many are sent.
                packer.PackInt(unchecked((int)m_events[i]));
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_events_arraylen = unpacker.UnPackShort();
            // A negative decoded count throws OverflowException at this allocation.
            m_events = new uint[m_events_arraylen];
            for (int i = 0; i < m_events_arraylen; ++i)
            {
                m_events[i] = unchecked((uint)unpacker.UnPackInt());
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is a count-prefixed list of MapEventUpdate values.
    /// </summary>
    public class CMD_MAPEVENT_UPDATESC : ProtocolHead
    {
        public short m_updatedEvents_arraylen;
        public MapEventUpdate[] m_updatedEvents;

        public CMD_MAPEVENT_UPDATESC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackShort(m_updatedEvents_arraylen);
            for (int i = 0; i < m_updatedEvents_arraylen; ++i)
            {
                MapEventUpdate tmpclass = m_updatedEvents[i];
                int tmp = packer.GetCurrentPosition();
                // Remaining capacity from this element's start, computed before buffersize is
                // overwritten below.
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_updatedEvents_arraylen = unpacker.UnPackShort();
            m_updatedEvents = new MapEventUpdate[m_updatedEvents_arraylen];
            for (int i = 0; i < m_updatedEvents_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                MapEventUpdate tmp = new MapEventUpdate();
                // The returned value advances the unpacker so the next element starts right after
                // this one.
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                m_updatedEvents[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is one uint identifier, laid out the same as the activate request.
    /// </summary>
    public class CMD_MAPEVENT_FORCE_BATTLESC : ProtocolHead
    {
        public uint m_dwEventID;

        public CMD_MAPEVENT_FORCE_BATTLESC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwEventID));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwEventID = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is a single byte.
    /// </summary>
    public class CMD_REQUEST_ENTER_BATTLECS : ProtocolHead
    {
        public byte m_bResult;

        public CMD_REQUEST_ENTER_BATTLECS() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // One byte of body, so with a 1-byte pack buffersize ends as 8 and Len as 8.
            packer.PackByte(m_bResult);
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unpacker.UnPackByte();
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message with a long fixed sequence: a uint, a byte, two count-prefixed byte strings, two
    /// level bytes, a ushort, a count-prefixed FightObject list and four trailing uints.
    /// </summary>
    public class CMD_FIGHT_MEMBERSC : ProtocolHead
    {
        public uint dwSecond;
        public byte bHpShowType;
        public short m_szAttackName_arraylen;
        /// <summary>
        /// Raw bytes; no text encoding is applied in this class.
        /// </summary>
        public byte[] m_szAttackName;
        public short m_szDefenceName_arraylen;
        public byte[] m_szDefenceName;
        public byte m_cAttackLevel;
        public byte m_cDefendLevel;
        public ushort m_wDramaID;
        public short astMemberList_arraylen;
        public FightObject[] astMemberList;
        public uint iAttackFlag;
        public uint iArmyRankBuffID;
        public uint iAttackArmyRank;
        public uint iDefendArmyRank;

        public CMD_FIGHT_MEMBERSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)dwSecond));
            packer.PackByte(bHpShowType);
            // The length is packed from the count field and the bytes from the array, so the two
            // must agree or Decode will read a different number of bytes.
            packer.PackShort(m_szAttackName_arraylen);
            packer.PackByteArray(ref m_szAttackName);
            packer.PackShort(m_szDefenceName_arraylen);
            // The second byte string follows immediately after the first, with its own count.
            packer.PackByteArray(ref m_szDefenceName);
            packer.PackByte(m_cAttackLevel);
            packer.PackByte(m_cDefendLevel);
            // Bit-preserving cast, as for the other ushort fields.
            packer.PackShort((short)m_wDramaID);
            // Count of the nested member list, which follows the fixed fields above.
            packer.PackShort(astMemberList_arraylen);
            for (int i = 0; i < astMemberList_arraylen; ++i)
            {
                FightObject tmpclass = astMemberList[i];
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            // These four uints follow the variable-length list, so their position depends on every
            // FightObject having encoded and advanced the packer correctly.
            packer.PackInt(unchecked((int)iAttackFlag));
            packer.PackInt(unchecked((int)iArmyRankBuffID));
            packer.PackInt(unchecked((int)iAttackArmyRank));
            packer.PackInt(unchecked((int)iDefendArmyRank));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            dwSecond = unchecked((uint)unpacker.UnPackInt());
            bHpShowType = unpacker.UnPackByte();
            // Read as a signed short; a negative length throws OverflowException at the next
            // allocation.
            m_szAttackName_arraylen = unpacker.UnPackShort();
            m_szAttackName = new byte[m_szAttackName_arraylen];
            // The array kept is the one returned by UnPackByteArray, which reads as many bytes as
            // the count just decoded.
            m_szAttackName = unpacker.UnPackByteArray(m_szAttackName_arraylen);
            m_szDefenceName_arraylen = unpacker.UnPackShort();
            m_szDefenceName = new byte[m_szDefenceName_arraylen];
            m_szDefenceName = unpacker.UnPackByteArray(m_szDefenceName_arraylen);
            m_cAttackLevel = unpacker.UnPackByte();
            m_cDefendLevel = unpacker.UnPackByte();
            m_wDramaID = (ushort)unpacker.UnPackShort();
            // The member list starts after both byte strings, so their decoded lengths must match
            // what was written.
            astMemberList_arraylen = unpacker.UnPackShort();
            astMemberList = new FightObject[astMemberList_arraylen];
            for (int i = 0; i < astMemberList_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                FightObject tmp = new FightObject();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                astMemberList[i] = tmp;
            }
            // Read only after the whole member list has been consumed; a wrong offset from any
            // FightObject.Decode shifts these four values.
            iAttackFlag = unchecked((uint)unpacker.UnPackInt());
            iArmyRankBuffID = unchecked((uint)unpacker.UnPackInt());
            iAttackArmyRank = unchecked((uint)unpacker.UnPackInt());
            iDefendArmyRank = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is a count-prefixed list of FightAction values.
    /// </summary>
    public class CMD_FIGHT_ACTIONSC : ProtocolHead
    {
        public short astActionList_arraylen;
        public FightAction[] astActionList;

        public CMD_FIGHT_ACTIONSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackShort(astActionList_arraylen);
            for (int i = 0; i < astActionList_arraylen; ++i)
            {
                FightAction tmpclass = astActionList[i];
                int tmp = packer.GetCurrentPosition();
                // Space left from the element's start, taken from the capacity passed in.
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            astActionList_arraylen = unpacker.UnPackShort();
            // A negative count throws OverflowException; 0 gives an empty list.
            astActionList = new FightAction[astActionList_arraylen];
            for (int i = 0; i < astActionList_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                FightAction tmp = new FightAction();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                astActionList[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message with a result byte, five uint amounts, three ushort values and a count-prefixed list
    /// of Item values at the end.
    /// </summary>
    public class CMD_FIGHT_FINSC : ProtocolHead
    {
        public byte m_bResult;
        public uint m_dwAwardMoney;
        public uint m_dwAwardExp;
        public uint m_dwAwardMerit;
        public uint m_dwAwardReputation;
        public uint m_dwAwardClover;
        public ushort m_wDramaID;
        public ushort m_failPrompt;
        public ushort m_prizeItem;
        public short m_dwAwardItem_arraylen;
        public Item[] m_dwAwardItem;

        public CMD_FIGHT_FINSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackByte(m_bResult);
            // The five amounts are packed in declaration order with bit-preserving casts;
            // reordering them here without changing Decode swaps values on the wire.
            packer.PackInt(unchecked((int)m_dwAwardMoney));
            packer.PackInt(unchecked((int)m_dwAwardExp));
            packer.PackInt(unchecked((int)m_dwAwardMerit));
            packer.PackInt(unchecked((int)m_dwAwardReputation));
            packer.PackInt(unchecked((int)m_dwAwardClover));
            // The three ushort fields go out as shorts with the same bit-preserving cast; 65535
            // travels as -1.
            packer.PackShort((short)m_wDramaID);
            packer.PackShort((short)m_failPrompt);
            packer.PackShort((short)m_prizeItem);
            // The Item list is last, so the fixed fields before it are at the same offsets in
            // every message of this type.
            packer.PackShort(m_dwAwardItem_arraylen);
            for (int i = 0; i < m_dwAwardItem_arraylen; ++i)
            {
                Item tmpclass = m_dwAwardItem[i];
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unpacker.UnPackByte();
            m_dwAwardMoney = unchecked((uint)unpacker.UnPackInt());
            m_dwAwardExp = unchecked((uint)unpacker.UnPackInt());
            m_dwAwardMerit = unchecked((uint)unpacker.UnPackInt());
            m_dwAwardReputation = unchecked((uint)unpacker.UnPackInt());
            m_dwAwardClover = unchecked((uint)unpacker.UnPackInt());
            m_wDramaID = (ushort)unpacker.UnPackShort();
            m_failPrompt = (ushort)unpacker.UnPackShort();
            m_prizeItem = (ushort)unpacker.UnPackShort();
            m_dwAwardItem_arraylen = unpacker.UnPackShort();
            // A negative decoded count throws OverflowException here.
            m_dwAwardItem = new Item[m_dwAwardItem_arraylen];
            for (int i = 0; i < m_dwAwardItem_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                Item tmp = new Item();
                // Each Item decodes from the current position, and its return value advances the
                // unpacker to the next one.
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                unpacker.SetPointOffset(offset);
                m_dwAwardItem[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is two uints in a fixed order: m_iUseType then m_iVal.
    /// </summary>
    public class CMD_FIGHT_SKIPCS : ProtocolHead
    {
        public uint m_iUseType;
        public uint m_iVal;

        public CMD_FIGHT_SKIPCS() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            // Both values use the bit-preserving cast, so the body is two packed ints with no
            // count or nesting.
            packer.PackInt(unchecked((int)m_iUseType));
            packer.PackInt(unchecked((int)m_iVal));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_iUseType = unchecked((uint)unpacker.UnPackInt());
            m_iVal = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is two uints: m_iResult then m_iUsedVal.
    /// </summary>
    public class CMD_FIGHT_SKIPSC : ProtocolHead
    {
        public uint m_iResult;
        public uint m_iUsedVal;

        public CMD_FIGHT_SKIPSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_iResult));
            packer.PackInt(unchecked((int)m_iUsedVal));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            // Decoded in the same order Encode packed them; swapping these lines would swap the
            // two values.
            m_iResult = unchecked((uint)unpacker.UnPackInt());
            m_iUsedVal = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is one uint identifier.
    /// </summary>
    public class CMD_TRIGGER_NPCCS : ProtocolHead
    {
        public uint m_dwObjectID;

        public CMD_TRIGGER_NPCCS() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwObjectID));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwObjectID = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message with a uint, a byte and a count-prefixed list of SimpleQuestInfo values.
    /// </summary>
    public class CMD_TRIGGER_NPCSC : ProtocolHead
    {
        public uint m_dwObjectID;
        public byte m_ResetCount;
        public short m_SimpleQuestInfoList_arraylen;
        public SimpleQuestInfo[] m_SimpleQuestInfoList;

        public CMD_TRIGGER_NPCSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwObjectID));
            packer.PackByte(m_ResetCount);
            // The count precedes the list so Decode can size the array before reading elements.
            packer.PackShort(m_SimpleQuestInfoList_arraylen);
            for (int i = 0; i < m_SimpleQuestInfoList_arraylen; ++i)
            {
                SimpleQuestInfo tmpclass = m_SimpleQuestInfoList[i];
                int tmp = packer.GetCurrentPosition();
                int offset = buffersize - tmp;
                // Each SimpleQuestInfo writes itself at the packer's position with the remaining
                // capacity.
                tmpclass.Encode(ref buffer, ref offset, tmp);
                packer.SetPointOffset(offset);
            }
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwObjectID = unchecked((uint)unpacker.UnPackInt());
            m_ResetCount = unpacker.UnPackByte();
            m_SimpleQuestInfoList_arraylen = unpacker.UnPackShort();
            // A negative decoded count throws OverflowException at this allocation.
            m_SimpleQuestInfoList = new SimpleQuestInfo[m_SimpleQuestInfoList_arraylen];
            for (int i = 0; i < m_SimpleQuestInfoList_arraylen; ++i)
            {
                int point = unpacker.GetCurrentPosition();
                SimpleQuestInfo tmp = new SimpleQuestInfo();
                int offset = tmp.Decode(ref buffer, point, tailIndex);
                // The element's returned size moves the unpacker past it before the next element
                // is read.
                unpacker.SetPointOffset(offset);
                m_SimpleQuestInfoList[i] = tmp;
            }
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message whose body is one uint identifier.
    /// </summary>
    public class CMD_BUDDY_RECRUITCS : ProtocolHead
    {
        public uint m_dwRoleBaseID;

        public CMD_BUDDY_RECRUITCS() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackInt(unchecked((int)m_dwRoleBaseID));
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_dwRoleBaseID = unchecked((uint)unpacker.UnPackInt());
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }

    /// <summary>
    /// Message with a result byte followed by one BarrackBuddyBase value that is always present,
    /// with no count or type tag in front of it.
    /// </summary>
    public class CMD_BUDDY_RECRUITSC : ProtocolHead
    {
        public byte m_bResult;
        public BarrackBuddyBase m_stBuddyData;

        public CMD_BUDDY_RECRUITSC() : base() { }

        public override void Encode(ref byte[] buffer, ref int buffersize, int startIndex)
        {
            TPackBuffer packer = new TPackBuffer(ref buffer, buffersize, startIndex + 7);
            packer.PackByte(m_bResult);
            // m_stBuddyData must be set before encoding, since its Encode is called regardless of
            // m_bResult.
            BarrackBuddyBase tmpclass = m_stBuddyData;
            int tmp = packer.GetCurrentPosition();
            int offset = buffersize - tmp;
            tmpclass.Encode(ref buffer, ref offset, tmp);
            // Advances the packer past the nested value so GetSize includes it.
            packer.SetPointOffset(offset);
            buffersize = packer.GetSize();
            this.Len = (ushort)(buffersize + 7);
            int head_startIndex = 7;
            buffersize = buffersize + 7;
            base.Encode(ref buffer, ref head_startIndex, 0);
        }

        public override int Decode(ref byte[] buffer, int startIndex, int tailIndex)
        {
            TUnpackBuffer unpacker = new TUnpackBuffer(ref buffer, startIndex + 7, tailIndex);
            m_bResult = unpacker.UnPackByte();
            // A fresh BarrackBuddyBase is created on every decode, so no earlier contents survive.
            m_stBuddyData = new BarrackBuddyBase();
            int point = unpacker.GetCurrentPosition();
            int offset = m_stBuddyData.Decode(ref buffer, point, tailIndex);
            // The nested value's reported size is added before the body size is taken below.
            unpacker.SetPointOffset(offset);
            int size = unpacker.GetSize();
            this.Len = (ushort)(size + 7);
            int startIndex1 = 7;
            base.Decode(ref buffer, 0, startIndex1);
            return size;
        }
    }
}
