/*
 * Decodes a combat buff record, mixing three length-prefixed UTF-16 strings with 32-bit integers
 * in a fixed order: ID, name, describe, usemark, iconname, specialeffectID, and then hp, attack,
 * defend and xiangong. Because the strings vary in length, the size of the record depends on the
 * data. Decode leaves the stream just after xiangong, so the next record can follow directly.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class FightBuffData : DataBase
    {
        public Int16 ID;
        public String name;
        public String describe;
        public Int32 usemark;
        public String iconname;
        public Int32 specialeffectID;
        public Int32 hp;
        public Int32 attack;
        public Int32 defend;
        public Int32 xiangong;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // A string's prefix counts characters, not bytes: a prefix of 4 reads 8 bytes and
            // decodes them as UTF-16 little-endian.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            describe = Encoding.GetEncoding("unicode").GetString(b22);
            // usemark is stored between the description and the icon name, so it must be read
            // before iconname.
            s.Read(b4, 0, 4);
            usemark = BitConverter.ToInt32(b4, 0);
            s.Read(b2, 0, 2);
            Int16 b24_l = BitConverter.ToInt16(b2, 0);
            Byte[] b24 = new Byte[b24_l * 2];
            s.Read(b24, 0, b24_l * 2);
            iconname = Encoding.GetEncoding("unicode").GetString(b24);
            // The five trailing integers are fixed-width and take 20 bytes in all.
            s.Read(b4, 0, 4);
            specialeffectID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            hp = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            attack = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            defend = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            xiangong = BitConverter.ToInt32(b4, 0);
        }
    }
}
