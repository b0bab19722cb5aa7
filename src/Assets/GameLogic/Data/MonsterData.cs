/*
 * Decodes a monster record in this order: a 16-bit ID, resPath and iconPath strings, a 32-bit
 * grade, a name string, a 16-bit fightParam and three 32-bit integers (attackID, skillID,
 * roleType). The strings are length-prefixed UTF-16, so every field after resPath sits at an
 * offset that depends on the data.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class MonsterData : DataBase
    {
        public Int16 ID;
        public String resPath;
        public String iconPath;
        public Int32 grade;
        public String name;
        /// <summary>
        /// fightParam is 16-bit, the same width as FightParam.ID.
        /// </summary>
        public Int16 fightParam;
        public Int32 attackID;
        public Int32 skillID;
        public Int32 roleType;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            resPath = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            iconPath = Encoding.GetEncoding("unicode").GetString(b22);
            // grade is stored between iconPath and name, so the three strings are not contiguous.
            s.Read(b4, 0, 4);
            grade = BitConverter.ToInt32(b4, 0);
            s.Read(b2, 0, 2);
            Int16 b23_l = BitConverter.ToInt16(b2, 0);
            Byte[] b23 = new Byte[b23_l * 2];
            s.Read(b23, 0, b23_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b23);
            // fightParam is a 2-byte read; reading it as 4 bytes would take in the first half of
            // attackID.
            s.Read(b2, 0, 2);
            fightParam = BitConverter.ToInt16(b2, 0);
            // The last three fields are fixed 4-byte integers, so the record ends 12 bytes after
            // fightParam.
            s.Read(b4, 0, 4);
            attackID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            skillID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            roleType = BitConverter.ToInt32(b4, 0);
        }
    }
}
