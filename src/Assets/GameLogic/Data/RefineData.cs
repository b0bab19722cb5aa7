/*
 * Decodes a refining record that contains no strings: a 2-byte ID followed by forty-six 4-byte
 * signed ints in declaration order, so every record is exactly 2 + 46*4 = 186 bytes. Most values
 * come in triples of a minimum, a maximum and a perfect value, always read min, max, perfect.
 * There are fourteen such triples, and three exchange values close the record. Offsets are fixed,
 * so a field's position follows from its place in the list, but adding or reordering a read shifts
 * every later field.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class RefineData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public int          ItemID;
    public int          physicAttackMin;
    public int          physicAttackMax;
    public int          perfectPhAttack;
    public int          physicDefMin;
    public int          physicDefMax;
    public int          perfectPhDef;
    public int          magicAttackMin;
    public int          magicAttackMax;
    public int          perfectMgAttack;
    public int          magicDefMin;
    public int          magicDefMax;
    public int          perfectMgDef;
    public int          skillAttackMin;
    public int          SkillAttackMax;
    public int          perfectSkAttack;
    public int          skillDefMin;
    public int          skillDefMax;
    public int          perfectSkDef;
    public int          lifeMin;
    public int          lifeMax;
    public int          perfectLife;
    public int          criHitLvMin;
    public int          criHitLvMax;
    public int          perfectCriHitLv;
    public int          antiCriHitLvMin;
    public int          antiCriHitLvMax;
    public int          perfectAntiCriHitLv;
    public int          accuateLvMin;
    public int          accuateLvMax;
    public int          perfectAccuateLv;
    public int          missLvMin;
    public int          missLvMax;
    public int          perfectMissLv;
    public int          blockLvMin;
    public int          blockLvMax;
    public int          perfectBlockLv;
    public int          antiBlockLvMin;
    public int          antiBlockLvMax;
    public int          perfectAntiBlockLv;
    public int          criHitValueLvMin;
    public int          criHitValueLvMax;
    public int          perfectCriHitValueLv;
    public int          exchangeStoneRatio;
    public int          exchangeStoneRatioDenominator;
    public int          nextDiamExchangeRatio;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        // ItemID is the only int before the triples and occupies bytes 2 to 5, so the first triple
        // starts at byte 6.
        s.Read(bits4,0,4);
        ItemID =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        // Each triple spans 12 bytes, so triple k (counting the physical attack triple as 0)
        // starts at byte 6 + 12k. The life triple, k = 6, therefore starts at byte 78.
        physicAttackMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        physicAttackMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectPhAttack =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        physicDefMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        physicDefMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectPhDef =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        magicAttackMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        magicAttackMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectMgAttack =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        magicDefMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        magicDefMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectMgDef =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        skillAttackMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        SkillAttackMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectSkAttack =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        skillDefMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        skillDefMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectSkDef =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        lifeMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        lifeMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectLife =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        // The seven triples whose names end in Lv, from here through perfectCriHitValueLv, occupy
        // bytes 90 to 173.
        criHitLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        criHitLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectCriHitLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        antiCriHitLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        antiCriHitLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectAntiCriHitLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        accuateLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        accuateLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectAccuateLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        missLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        missLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectMissLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        blockLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        blockLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectBlockLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        antiBlockLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        antiBlockLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectAntiBlockLv =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        criHitValueLvMin =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        criHitValueLvMax =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        perfectCriHitValueLv =  BitConverter.ToInt32(bits4,0);
        // The last three ints sit at bytes 174, 178 and 182. This method does no division:
        // exchangeStoneRatio and its denominator are kept as the two separate integers read from
        // the stream.
        s.Read(bits4,0,4);
        exchangeStoneRatio =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        exchangeStoneRatioDenominator =  BitConverter.ToInt32(bits4,0);
        s.Read(bits4,0,4);
        nextDiamExchangeRatio =  BitConverter.ToInt32(bits4,0);
    }
}
}
