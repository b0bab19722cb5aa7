/*
 * Decodes a gang bid record: a 16-bit ID, ten 32-bit integers (link1 to link7, star, baseBid,
 * daDi), one length-prefixed UTF-16 name and a final 32-bit levelLimit. The first 42 bytes are
 * fixed-width, so name always starts at offset 42 of the record. levelLimit follows the name at an
 * offset that depends on the name's length.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class GangbidData : DataBase
    {
        public Int16 ID;
        public Int32 link1;
        public Int32 link2;
        public Int32 link3;
        public Int32 link4;
        public Int32 link5;
        public Int32 link6;
        public Int32 link7;
        public Int32 star;
        public Int32 baseBid;
        public Int32 daDi;
        public String name;
        public Int32 levelLimit;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // The seven link values are read one after another, in order 1 to 7, before star,
            // baseBid and daDi.
            s.Read(b4, 0, 4);
            link1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link3 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link4 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link5 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link6 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            link7 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            star = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            baseBid = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            daDi = BitConverter.ToInt32(b4, 0);
            // The name prefix counts characters: a 6-character name takes 2 + 12 bytes, which puts
            // levelLimit at offset 56.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b4, 0, 4);
            levelLimit = BitConverter.ToInt32(b4, 0);
        }
    }
}
