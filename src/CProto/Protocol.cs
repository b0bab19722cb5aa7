/*
 * Defines the records of a binary wire format. Each record's Encode appends its fields in fixed
 * order through Protocol.TPackBuffer, and its Decode reads them back in the same order through
 * Protocol.TUnpackBuffer. Encode takes buffersize as the space available from startIndex and
 * overwrites it with the bytes written, while Decode returns the bytes consumed. Composite records
 * encode a nested record at the packer's current position and then advance by the nested size.
 * Arrays are written as a short count followed by elements, and some records lead with a type byte
 * that selects which nested member is present.
 */
using CProto;

namespace CProto
{
  /// <summary>
  /// Timestamp record: the year as a short, then month, day, hour, minute and second as single
  /// bytes. No part is range-checked.
  /// </summary>
  public class DATETIME
  {
      public ushort m_dwYear;
      public byte m_bMonth;
      public byte m_bDay;
      public byte m_bHour;
      public byte m_bMin;
      public byte m_bSec;

    public DATETIME(){}

    /// <summary>
    /// buffersize is read as the capacity from startIndex and on return holds pack.GetSize(), the
    /// bytes this record wrote. Composite records use that value to place what follows.
    /// </summary>
    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      // The ushort year travels as a short bit pattern: 40000 is written as -25536, and Decode's
      // (ushort) cast restores 40000.
      pack.PackShort((short)m_dwYear);
      pack.PackByte(m_bMonth);
      pack.PackByte(m_bDay);
      pack.PackByte(m_bHour);
      pack.PackByte(m_bMin);
      pack.PackByte(m_bSec);

      buffersize = pack.GetSize();
    }

    /// <summary>
    /// Reads fields in exactly the order Encode wrote them, bounded by tailIndex, and returns the
    /// bytes consumed from startIndex.
    /// </summary>
    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_dwYear = (ushort)unpack.UnPackShort();
      m_bMonth = unpack.UnPackByte();
      m_bDay = unpack.UnPackByte();
      m_bHour = unpack.UnPackByte();
      m_bMin = unpack.UnPackByte();
      m_bSec = unpack.UnPackByte();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// A type byte paired with a 32-bit value.
  /// </summary>
  public class PROPERTY
  {
      public byte m_bPropType;
      public uint m_dwPropValue;

    public PROPERTY(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(m_bPropType);
      // The unsigned value is cast to int without a check, so 4000000000 is packed as -294967296
      // and Decode's (uint) cast gives back 4000000000.
      pack.PackInt((int)m_dwPropValue);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_bPropType = unpack.UnPackByte();
      m_dwPropValue = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Account flag followed by a count-prefixed byte array.
  /// </summary>
  public class AccountInfo
  {
      public uint m_dwAccountFlag;
      public short m_abInfoArray_arraylen;
      public byte[] m_abInfoArray;

    public AccountInfo(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackInt((int)m_dwAccountFlag);
      // The count written comes from m_abInfoArray_arraylen, not from the array, so whoever fills
      // this record must set both consistently before Encode.
      pack.PackShort(m_abInfoArray_arraylen);
      pack.PackByteArray(ref m_abInfoArray);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_dwAccountFlag = (uint)unpack.UnPackInt();
      m_abInfoArray_arraylen = unpack.UnPackShort();
      // A negative count read from the buffer makes this allocation throw OverflowException. The
      // array returned by UnPackByteArray then replaces the one allocated here.
      m_abInfoArray = new byte[(int)m_abInfoArray_arraylen];
      m_abInfoArray = unpack.UnPackByteArray(m_abInfoArray_arraylen);

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Role header: six 32-bit fields, then an attribute list of uint values and a name as raw bytes,
  /// each list preceded by its short count.
  /// </summary>
  public class RoleBase
  {
      public uint m_dwVersion;
      public uint m_dwGameUID;
      public uint m_dwRoleID;
      public uint m_dwRoleDBID;
      public uint m_dwRoleZoneID;
      public uint m_bBaseId;
      public short m_awRoleAttr_arraylen;
      public uint[] m_awRoleAttr;
      public short m_szName_arraylen;
      public byte[] m_szName;

    public RoleBase(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackInt((int)m_dwVersion);
      pack.PackInt((int)m_dwGameUID);
      pack.PackInt((int)m_dwRoleID);
      pack.PackInt((int)m_dwRoleDBID);
      pack.PackInt((int)m_dwRoleZoneID);
      pack.PackInt((int)m_bBaseId);
      pack.PackShort(m_awRoleAttr_arraylen);
      // Exactly m_awRoleAttr_arraylen elements are written. An array shorter than that throws
      // IndexOutOfRangeException partway through, and extra elements are ignored.
      for(int oi=0; oi<m_awRoleAttr_arraylen; oi++)
      {
        pack.PackInt((int)m_awRoleAttr[oi]);
      }
      pack.PackShort(m_szName_arraylen);
      pack.PackByteArray(ref m_szName);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_dwVersion = (uint)unpack.UnPackInt();
      m_dwGameUID = (uint)unpack.UnPackInt();
      m_dwRoleID = (uint)unpack.UnPackInt();
      m_dwRoleDBID = (uint)unpack.UnPackInt();
      m_dwRoleZoneID = (uint)unpack.UnPackInt();
      m_bBaseId = (uint)unpack.UnPackInt();
      m_awRoleAttr_arraylen = unpack.UnPackShort();
      // Allocated to the decoded count and filled one int at a time; a count of zero leaves an
      // empty array.
      m_awRoleAttr = new uint[(int)m_awRoleAttr_arraylen];

      for(int oi=0; oi<m_awRoleAttr_arraylen; oi++)
      {
        m_awRoleAttr[oi] = (uint)unpack.UnPackInt();
      }
      m_szName_arraylen = unpack.UnPackShort();
      m_szName = new byte[(int)m_szName_arraylen];
      // The name stays as raw bytes from the buffer; no text decoding happens here.
      m_szName = unpack.UnPackByteArray(m_szName_arraylen);

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Compact role summary in which the name and the gang name are count-prefixed byte arrays
  /// between fixed-width fields.
  /// </summary>
  public class SimpleRoleBase
  {
      public uint m_dwGameUID;
      public uint m_dwRoleID;
      public uint m_dwRoleZoneID;
      public uint m_dwBaseID;
      public short m_szName_arraylen;
      public byte[] m_szName;
      public ushort m_cArmyRank;
      public int m_dwGangID;
      public int m_dwGangFlag;
      public int m_dwFlagColor;
      public short m_szGangName_arraylen;
      public byte[] m_szGangName;
      public uint m_attrBitmap;
      public uint m_dwVipLevel;
      public byte m_cGM;
      public byte m_bMiracleWingID;

    public SimpleRoleBase(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackInt((int)m_dwGameUID);
      pack.PackInt((int)m_dwRoleID);
      pack.PackInt((int)m_dwRoleZoneID);
      pack.PackInt((int)m_dwBaseID);
      pack.PackShort(m_szName_arraylen);
      pack.PackByteArray(ref m_szName);
      // m_cArmyRank is a ushort sent as a short bit pattern and restored by the (ushort) cast in
      // Decode.
      pack.PackShort((short)m_cArmyRank);
      // Gang ID, flag and colour are already signed ints and need no cast.
      pack.PackInt(m_dwGangID);
      pack.PackInt(m_dwGangFlag);
      pack.PackInt(m_dwFlagColor);
      pack.PackShort(m_szGangName_arraylen);
      pack.PackByteArray(ref m_szGangName);
      pack.PackInt((int)m_attrBitmap);
      pack.PackInt((int)m_dwVipLevel);
      pack.PackByte(m_cGM);
      pack.PackByte(m_bMiracleWingID);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_dwGameUID = (uint)unpack.UnPackInt();
      m_dwRoleID = (uint)unpack.UnPackInt();
      m_dwRoleZoneID = (uint)unpack.UnPackInt();
      m_dwBaseID = (uint)unpack.UnPackInt();
      // The name's count and bytes must be consumed before the rank, gang fields and second array,
      // since every later field's position depends on the name's length.
      m_szName_arraylen = unpack.UnPackShort();
      m_szName = new byte[(int)m_szName_arraylen];
      m_szName = unpack.UnPackByteArray(m_szName_arraylen);
      m_cArmyRank = (ushort)unpack.UnPackShort();
      m_dwGangID = unpack.UnPackInt();
      m_dwGangFlag = unpack.UnPackInt();
      m_dwFlagColor = unpack.UnPackInt();
      m_szGangName_arraylen = unpack.UnPackShort();
      m_szGangName = new byte[(int)m_szGangName_arraylen];
      m_szGangName = unpack.UnPackByteArray(m_szGangName_arraylen);
      m_attrBitmap = (uint)unpack.UnPackInt();
      m_dwVipLevel = (uint)unpack.UnPackInt();
      m_cGM = unpack.UnPackByte();
      m_bMiracleWingID = unpack.UnPackByte();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Two 32-bit IDs, so the encoded size is fixed.
  /// </summary>
  public class BarrackBuddyBase
  {
      public uint m_dwBaseID;
      public uint m_dwRoleID;

    public BarrackBuddyBase(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackInt((int)m_dwBaseID);
      pack.PackInt((int)m_dwRoleID);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_dwBaseID = (uint)unpack.UnPackInt();
      m_dwRoleID = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Map tile: four flag bytes, two IDs and a count-prefixed list of adjoining map IDs.
  /// </summary>
  public class MapTile
  {
      public byte m_bType;
      public byte m_bOpen;
      public byte m_bUnlock;
      public byte m_bSweepable;
      public uint m_dwMapID;
      public uint m_dwSceneTemplateID;
      public short m_adjoinMaps_arraylen;
      public uint[] m_adjoinMaps;

    public MapTile(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(m_bType);
      pack.PackByte(m_bOpen);
      pack.PackByte(m_bUnlock);
      pack.PackByte(m_bSweepable);
      pack.PackInt((int)m_dwMapID);
      pack.PackInt((int)m_dwSceneTemplateID);
      pack.PackShort(m_adjoinMaps_arraylen);
      // As in RoleBase, the count field and not m_adjoinMaps.Length decides how many IDs are
      // written.
      for(int oi=0; oi<m_adjoinMaps_arraylen; oi++)
      {
        pack.PackInt((int)m_adjoinMaps[oi]);
      }

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_bType = unpack.UnPackByte();
      m_bOpen = unpack.UnPackByte();
      m_bUnlock = unpack.UnPackByte();
      m_bSweepable = unpack.UnPackByte();
      m_dwMapID = (uint)unpack.UnPackInt();
      m_dwSceneTemplateID = (uint)unpack.UnPackInt();
      m_adjoinMaps_arraylen = unpack.UnPackShort();
      m_adjoinMaps = new uint[(int)m_adjoinMaps_arraylen];

      for(int oi=0; oi<m_adjoinMaps_arraylen; oi++)
      {
        m_adjoinMaps[oi] = (uint)unpack.UnPackInt();
      }

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Player combatant: a full SimpleRoleBase embedded at the start, followed by level, HP and anger
  /// values.
  /// </summary>
  public class FightPlayer
  {
      public SimpleRoleBase simpleRoleBase;
      public ushort wLevel;
      public uint dwMaxHP;
      public uint dwHP;
      public ushort wAnger;
      public ushort wMaxAnger;

    public FightPlayer(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      // pos is an absolute index into buffer and pos - startIndex the bytes already written, so
      // remain is the capacity left. With buffersize 100 and startIndex 10, remain is 100 here.
      // The nested Encode then overwrites remain with the bytes it wrote.
      int pos = pack.GetCurrentPosition(); 
      int remain = buffersize - (pos - startIndex); 
      simpleRoleBase.Encode( ref buffer, ref remain, (int) pos);
      // The nested size is handed to SetPointOffset so that the level and later fields are packed
      // after the SimpleRoleBase bytes.
      pack.SetPointOffset(remain);
      pack.PackShort((short)wLevel);
      pack.PackInt((int)dwMaxHP);
      pack.PackInt((int)dwHP);
      pack.PackShort((short)wAnger);
      pack.PackShort((short)wMaxAnger);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      // A fresh SimpleRoleBase is created on every decode, discarding earlier contents.
      simpleRoleBase = new SimpleRoleBase();
      int simpleRoleBasepos = unpack.GetCurrentPosition(); 
      // The nested record is bounded by the same tailIndex and reports the bytes it used, which
      // moves the outer unpacker past it.
      int simpleRoleBaseSize = simpleRoleBase.Decode(ref buffer, simpleRoleBasepos, tailIndex); 
      unpack.SetPointOffset(simpleRoleBaseSize);
      wLevel = (ushort)unpack.UnPackShort();
      dwMaxHP = (uint)unpack.UnPackInt();
      dwHP = (uint)unpack.UnPackInt();
      wAnger = (ushort)unpack.UnPackShort();
      wMaxAnger = (ushort)unpack.UnPackShort();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Monster combatant with all fields fixed width, so its encoded size does not depend on the
  /// values.
  /// </summary>
  public class FightMonster
  {
      public ushort wBaseID;
      public ushort wLevel;
      public uint dwMaxHP;
      public uint dwHP;
      public ushort wAnger;
      public ushort wMaxAnger;

    public FightMonster(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackShort((short)wBaseID);
      pack.PackShort((short)wLevel);
      pack.PackInt((int)dwMaxHP);
      pack.PackInt((int)dwHP);
      pack.PackShort((short)wAnger);
      pack.PackShort((short)wMaxAnger);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      wBaseID = (ushort)unpack.UnPackShort();
      wLevel = (ushort)unpack.UnPackShort();
      dwMaxHP = (uint)unpack.UnPackInt();
      dwHP = (uint)unpack.UnPackInt();
      wAnger = (ushort)unpack.UnPackShort();
      wMaxAnger = (ushort)unpack.UnPackShort();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Combatant holder whose leading bType selects the payload. A value of 2 or 5 carries a
  /// FightPlayer, 3 carries a FightMonster, and any other value carries nothing after the type
  /// byte.
  /// </summary>
  public class FightObject
  {
      public byte bType;
      public FightPlayer player;
      public FightMonster monster;

    public FightObject(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bType);
      // player must be set when bType is 2 or 5, or this call throws NullReferenceException;
      // monster is not touched on this branch.
      if(bType == 2 || bType == 5)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        player.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }
      if(bType == 3)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        monster.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }

      // For a type with no payload, the size is just the one type byte.
      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      // The type byte is read first and alone decides which nested record, if any, follows.
      bType = unpack.UnPackByte();
      if(bType == 2 || bType == 5)
      {
        // Only the member for the decoded type is replaced. When an instance is decoded again, the
        // other member keeps whatever it held before.
        player = new FightPlayer();
        int playerpos = unpack.GetCurrentPosition(); 
        int playerSize = player.Decode(ref buffer, playerpos, tailIndex); 
        unpack.SetPointOffset(playerSize);
      }
      if(bType == 3)
      {
        monster = new FightMonster();
        int monsterpos = unpack.GetCurrentPosition(); 
        int monsterSize = monster.Decode(ref buffer, monsterpos, tailIndex); 
        unpack.SetPointOffset(monsterSize);
      }

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Outcome of a skill on one target. nResultHP is signed and packed as is, so a negative HP
  /// change survives the round trip.
  /// </summary>
  public class FightSkillResult
  {
      public byte bTargetPos;
      public byte bHitResult;
      public int nResultHP;
      public uint dwAnger;

    public FightSkillResult(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bTargetPos);
      pack.PackByte(bHitResult);
      pack.PackInt(nResultHP);
      pack.PackInt((int)dwAnger);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      bTargetPos = unpack.UnPackByte();
      bHitResult = unpack.UnPackByte();
      nResultHP = unpack.UnPackInt();
      dwAnger = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Outcome of a buff on one target: a position byte, the buff ID as a short, and HP and anger as
  /// 32-bit values.
  /// </summary>
  public class FightBuffResult
  {
      public byte bTargetPos;
      public ushort wBuffID;
      public uint dwHP;
      public uint dwAngry;

    public FightBuffResult(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bTargetPos);
      pack.PackShort((short)wBuffID);
      pack.PackInt((int)dwHP);
      pack.PackInt((int)dwAngry);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      bTargetPos = unpack.UnPackByte();
      wBuffID = (ushort)unpack.UnPackShort();
      dwHP = (uint)unpack.UnPackInt();
      dwAngry = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Result variant chosen by bResultType: 1 carries a FightSkillResult, 2 a FightBuffResult, and
  /// anything else only the type byte.
  /// </summary>
  public class FightResult
  {
      public byte bResultType;
      public FightSkillResult skillResult;
      public FightBuffResult BuffResult;

    public FightResult(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bResultType);
      // remain is recomputed from the packer's position, so it already excludes the type byte
      // written above.
      if(bResultType == 1)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        skillResult.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }
      if(bResultType == 2)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        BuffResult.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      // As in FightObject, only the member matching bResultType is replaced on decode.
      bResultType = unpack.UnPackByte();
      if(bResultType == 1)
      {
        skillResult = new FightSkillResult();
        int skillResultpos = unpack.GetCurrentPosition(); 
        int skillResultSize = skillResult.Decode(ref buffer, skillResultpos, tailIndex); 
        unpack.SetPointOffset(skillResultSize);
      }
      if(bResultType == 2)
      {
        BuffResult = new FightBuffResult();
        int BuffResultpos = unpack.GetCurrentPosition(); 
        int BuffResultSize = BuffResult.Decode(ref buffer, BuffResultpos, tailIndex); 
        unpack.SetPointOffset(BuffResultSize);
      }

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// One skill use: attacker position, skill ID, batch byte, a count-prefixed list of FightResult
  /// records, and a trailing anger value.
  /// </summary>
  public class FightSkillAction
  {
      public byte bAttackerPos;
      public ushort wSkillID;
      public byte bPlayerBatch;
      public short resultList_arraylen;
      public FightResult[] resultList;
      public uint dwAnger;

    public FightSkillAction(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bAttackerPos);
      pack.PackShort((short)wSkillID);
      pack.PackByte(bPlayerBatch);
      pack.PackShort(resultList_arraylen);
      // Each result is encoded where the previous one ended, and every entry up to the count must
      // be non-null. remain is recomputed against the original buffersize and afterwards holds
      // that result's size for SetPointOffset. If three results take 7, 11 and 7 bytes, dwAnger
      // starts 25 bytes after the count.
      for(int oi=0; oi<resultList_arraylen; oi++)
      {
        {
          Protocol.TPackBuffer pa = pack;
          FightResult va = resultList[oi];
          int pos = pa.GetCurrentPosition();
          int remain = buffersize - (pos - startIndex);
          va.Encode( ref buffer, ref remain, pos);
          pa.SetPointOffset(remain);
        }
      }
      pack.PackInt((int)dwAnger);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      bAttackerPos = unpack.UnPackByte();
      wSkillID = (ushort)unpack.UnPackShort();
      bPlayerBatch = unpack.UnPackByte();
      resultList_arraylen = unpack.UnPackShort();
      // Each slot receives a newly decoded FightResult, so none is left null.
      resultList = new FightResult[(int)resultList_arraylen];

      for(int oi=0; oi<resultList_arraylen; oi++)
      {
        {
          Protocol.TUnpackBuffer up = unpack;
          int pos = up.GetCurrentPosition();
          FightResult va = new FightResult();
          // Results differ in length by type, so each one's reported size is needed to find where
          // the next begins.
          int resultSize=  va.Decode(ref buffer, pos, tailIndex); 
          up.SetPointOffset(resultSize);
          resultList[oi] = va;
        }
      }
      // dwAnger follows the whole list, so it can only be read once every result has been decoded.
      dwAnger = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Buff removal: the position byte and the buff ID.
  /// </summary>
  public class FightDelBuffAction
  {
      public byte bPlayPos;
      public ushort wBuffID;

    public FightDelBuffAction(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bPlayPos);
      pack.PackShort((short)wBuffID);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      bPlayPos = unpack.UnPackByte();
      wBuffID = (ushort)unpack.UnPackShort();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Buff application: a position byte, the buff ID and an HP value.
  /// </summary>
  public class FightBuffAction
  {
      public byte bPlayerPos;
      public ushort wBuffID;
      public uint dwHP;

    public FightBuffAction(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bPlayerPos);
      pack.PackShort((short)wBuffID);
      pack.PackInt((int)dwHP);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      bPlayerPos = unpack.UnPackByte();
      wBuffID = (ushort)unpack.UnPackShort();
      dwHP = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Top-level action variant: bActionType 1 carries a FightSkillAction, 2 a FightDelBuffAction, 3
  /// a FightBuffAction, and any other value only the type byte.
  /// </summary>
  public class FightAction
  {
      public byte bActionType;
      public FightSkillAction skillAction;
      public FightDelBuffAction delBuffAction;
      public FightBuffAction buffAction;

    public FightAction(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(bActionType);
      // Only the member matching bActionType must be non-null; the others are not read.
      if(bActionType == 1)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        skillAction.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }
      if(bActionType == 2)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        delBuffAction.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }
      if(bActionType == 3)
      {
        int pos = pack.GetCurrentPosition(); 
        int remain = buffersize - (pos - startIndex); 
        buffAction.Encode( ref buffer, ref remain, (int) pos);
        pack.SetPointOffset(remain);
      }

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      // A skill action holds a variable-length result list, so the size each nested Decode
      // returns, not a fixed width, is what moves the unpacker on.
      bActionType = unpack.UnPackByte();
      if(bActionType == 1)
      {
        skillAction = new FightSkillAction();
        int skillActionpos = unpack.GetCurrentPosition(); 
        int skillActionSize = skillAction.Decode(ref buffer, skillActionpos, tailIndex); 
        unpack.SetPointOffset(skillActionSize);
      }
      if(bActionType == 2)
      {
        delBuffAction = new FightDelBuffAction();
        int delBuffActionpos = unpack.GetCurrentPosition(); 
        int delBuffActionSize = delBuffAction.Decode(ref buffer, delBuffActionpos, tailIndex); 
        unpack.SetPointOffset(delBuffActionSize);
      }
      if(bActionType == 3)
      {
        buffAction = new FightBuffAction();
        int buffActionpos = unpack.GetCurrentPosition(); 
        int buffActionSize = buffAction.Decode(ref buffer, buffActionpos, tailIndex); 
        unpack.SetPointOffset(buffActionSize);
      }

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Name bytes with their count, followed by a short ID.
  /// </summary>
  public class CrystalDungeonRefresh
  {
      public short m_szName_arraylen;
      public byte[] m_szName;
      public ushort m_wConductID;

    public CrystalDungeonRefresh(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackShort(m_szName_arraylen);
      pack.PackByteArray(ref m_szName);
      pack.PackShort((short)m_wConductID);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_szName_arraylen = unpack.UnPackShort();
      m_szName = new byte[(int)m_szName_arraylen];
      m_szName = unpack.UnPackByteArray(m_szName_arraylen);
      m_wConductID = (ushort)unpack.UnPackShort();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// A single count byte.
  /// </summary>
  public class TreasureDungeonRefresh
  {
      public byte m_bCount;

    public TreasureDungeonRefresh(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackByte(m_bCount);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      m_bCount = unpack.UnPackByte();

      int size = unpack.GetSize();
      return size;
    }
  }

  /// <summary>
  /// Per-player battlefield entry: a count-prefixed name, then rank and statistics. The name comes
  /// first, so every other field's offset depends on its length.
  /// </summary>
  public class BattleFieldDungeonPlayer
  {
      public short m_szName_arraylen;
      public byte[] m_szName;
      public byte m_bRank;
      public uint m_dwFacilityDamage;
      public uint m_dwContribution;
      public ushort m_wStreak;
      public ushort m_wKill;
      public uint m_dwProvision;

    public BattleFieldDungeonPlayer(){}

    public void Encode( ref byte[] buffer, ref int buffersize, int startIndex)
    {
      Protocol.TPackBuffer pack = new Protocol.TPackBuffer( ref buffer, (int)buffersize, (int)startIndex);

      pack.PackShort(m_szName_arraylen);
      pack.PackByteArray(ref m_szName);
      pack.PackByte(m_bRank);
      pack.PackInt((int)m_dwFacilityDamage);
      pack.PackInt((int)m_dwContribution);
      pack.PackShort((short)m_wStreak);
      pack.PackShort((short)m_wKill);
      pack.PackInt((int)m_dwProvision);

      buffersize = pack.GetSize();
    }

    public int Decode(ref byte[] buffer, int startIndex, int tailIndex)
    {
      Protocol.TUnpackBuffer unpack = new Protocol.TUnpackBuffer(ref buffer, startIndex, tailIndex);

      // The count is a signed short, so a name longer than 32767 bytes cannot be represented.
      m_szName_arraylen = unpack.UnPackShort();
      m_szName = new byte[(int)m_szName_arraylen];
      m_szName = unpack.UnPackByteArray(m_szName_arraylen);
      m_bRank = unpack.UnPackByte();
      m_dwFacilityDamage = (uint)unpack.UnPackInt();
      m_dwContribution = (uint)unpack.UnPackInt();
      m_wStreak = (ushort)unpack.UnPackShort();
      m_wKill = (ushort)unpack.UnPackShort();
      m_dwProvision = (uint)unpack.UnPackInt();

      int size = unpack.GetSize();
      return size;
    }
  }
}
