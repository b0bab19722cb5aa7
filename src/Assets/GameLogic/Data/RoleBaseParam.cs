/*
 * Decodes a role definition field by field: an ID, two UTF-16 strings, an icon int, two more
 * strings, then a fixed run of ints and shorts ending in starRank. Strings are a 2-byte character
 * count followed by count*2 bytes, and numbers are read through BitConverter in the machine's byte
 * order. The fixed block follows the variable-length strings, so its offset depends on all four
 * string lengths, and the reads must stay in the writer's order.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class RoleBaseParam:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       roleName;
    public string       shortName;
    public int          iconID;
    public string       appearance;
    public string       description;
    public int          ocupation;
    public int          attackID;
    public int          skillID;
    public short        changeRecommend;
    public int          baseStrenth;
    public int          baseIntelligence;
    public int          baseKillValue;
    public int          baseHP;
    public int          roleType;
    public short        fightParam;
    public int          orthographicSize;
    public int          recruitType;
    public int          recruitLevel;
    public int          realRecruitLevel;
    public int          recruitPrice;
    public int          offsetY;
    public int          recycleRation;
    public int          recruitArmyRank;
    public short        starRank;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        short roleNameLen = BitConverter.ToInt16(bits2,0);
        byte[] roleNameBits= new byte[roleNameLen*2];
        s.Read(roleNameBits,0,roleNameLen*2);
        roleName =  System.Text.Encoding.GetEncoding("unicode").GetString(roleNameBits);
        s.Read(bits2,0,2);
        short shortNameLen = BitConverter.ToInt16(bits2,0);
        byte[] shortNameBits= new byte[shortNameLen*2];
        s.Read(shortNameBits,0,shortNameLen*2);
        shortName =  System.Text.Encoding.GetEncoding("unicode").GetString(shortNameBits);
        // iconID is a fixed 4-byte int placed between the two pairs of strings, so its offset
        // depends only on roleName and shortName. With 4 and 2 characters, it starts at byte 2 + 2
        // + 8 + 2 + 4 = 18.
        s.Read(bits4,0,4);
        iconID =  BitConverter.ToInt32(bits4,0);
        s.Read(bits2,0,2);
        short appearanceLen = BitConverter.ToInt16(bits2,0);
        byte[] appearanceBits= new byte[appearanceLen*2];
        s.Read(appearanceBits,0,appearanceLen*2);
        appearance =  System.Text.Encoding.GetEncoding("unicode").GetString(appearanceBits);
        s.Read(bits2,0,2);
        short descriptionLen = BitConverter.ToInt16(bits2,0);
        byte[] descriptionBits= new byte[descriptionLen*2];
        s.Read(descriptionBits,0,descriptionLen*2);
        description =  System.Text.Encoding.GetEncoding("unicode").GetString(descriptionBits);
        // The rest of the record is a fixed 70 bytes: sixteen 4-byte ints and three 2-byte shorts,
        // ending with starRank.
        s.Read(bits4,0,4);
        ocupation =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        attackID =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        skillID =  BitConverter.ToInt32(bits4,0);
        // changeRecommend is a 2-byte short inside a run of ints. Reading it, or fightParam below,
        // as 4 bytes would misalign every field after it.
        s.Read(bits2,0,2);
        changeRecommend =  BitConverter.ToInt16(bits2,0);
        s.Read(bits4,0,4);
        baseStrenth =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        baseIntelligence =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        baseKillValue =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        baseHP =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        roleType =  BitConverter.ToInt32(bits4,0);
        s.Read(bits2,0,2);
        fightParam =  BitConverter.ToInt16(bits2,0);
        s.Read(bits4,0,4);
        orthographicSize =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        recruitType =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        recruitLevel =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        realRecruitLevel =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        recruitPrice =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        offsetY =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        recycleRation =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        recruitArmyRank =  BitConverter.ToInt32(bits4,0);
        s.Read(bits2,0,2);
        starRank =  BitConverter.ToInt16(bits2,0);
    }
}
}
