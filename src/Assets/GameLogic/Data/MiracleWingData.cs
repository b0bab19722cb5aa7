/*
 * Decodes a wing record from a binary stream: a 16-bit ID, two length-prefixed UTF-16 strings
 * (miracleName and prefabName), then twenty-two 32-bit integers. The integers fall into three
 * groups. First come the strengthen costs, then base and per-step add values for physical, magic
 * and skill attack and defense. Last come the upgrade settings, ending with maxLucky. Decode reads
 * everything in that order from the stream's current position.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class MiracleWingData : DataBase
    {
        public Int16 ID;
        public String miracleName;
        public String prefabName;
        public Int32 strengthenCopperNum;
        public Int32 strengthenItemId;
        public Int32 strengthenItemNum;
        public Int32 strengthenGoldNum;
        public Int32 physicalAtkBase;
        public Int32 physicalAtkAdd;
        public Int32 physicalDefBase;
        public Int32 physicalDefAdd;
        public Int32 magicAtkBase;
        public Int32 magicAtkAdd;
        public Int32 magicDefBase;
        public Int32 magicDefAdd;
        public Int32 SkillAtkBase;
        public Int32 SkillAtkAdd;
        public Int32 SkillDefBase;
        public Int32 SkillDefAdd;
        public Int32 upgradeResetTime;
        public Int32 upgradeLevel;
        public Int32 upgradeItemId;
        public Int32 upgradeItemNum;
        public Int32 upgradeGoldNum;
        public Int32 maxLucky;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // The two strings come first, so every integer's offset depends on their lengths. Each
            // prefix counts characters, so a 4-character name takes 2 + 8 bytes.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            miracleName = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            prefabName = Encoding.GetEncoding("unicode").GetString(b22);
            // The four strengthen values are read before any stat, in this order: copper, item ID,
            // item count, gold.
            s.Read(b4, 0, 4);
            strengthenCopperNum = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            strengthenItemId = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            strengthenItemNum = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            strengthenGoldNum = BitConverter.ToInt32(b4, 0);
            // The stats are stored as Base then Add pairs for physical attack, physical defense,
            // magic attack, magic defense, skill attack and skill defense, 48 bytes in all.
            s.Read(b4, 0, 4);
            physicalAtkBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            physicalAtkAdd = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            physicalDefBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            physicalDefAdd = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            magicAtkBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            magicAtkAdd = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            magicDefBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            magicDefAdd = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            SkillAtkBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            SkillAtkAdd = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            SkillDefBase = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            SkillDefAdd = BitConverter.ToInt32(b4, 0);
            // The upgrade block follows the stats in this order: reset time, level, item ID, item
            // count, gold.
            s.Read(b4, 0, 4);
            upgradeResetTime = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            upgradeLevel = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            upgradeItemId = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            upgradeItemNum = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            upgradeGoldNum = BitConverter.ToInt32(b4, 0);
            // maxLucky is the record's last field. With both names empty, the whole record is 2 +
            // 2 + 2 + 88 = 94 bytes.
            s.Read(b4, 0, 4);
            maxLucky = BitConverter.ToInt32(b4, 0);
        }
    }
}
