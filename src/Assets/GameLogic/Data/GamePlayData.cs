/*
 * Decodes a small record made of a 16-bit ID, one length-prefixed UTF-16 string and a single
 * trailing byte.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class GamePlayData : DataBase
    {
        public Int16 ID;
        public String dungeonUI;
        public Byte showHP;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // dungeonUI's prefix counts characters, so a prefix of 4 consumes 8 text bytes.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            dungeonUI = Encoding.GetEncoding("unicode").GetString(b21);
            // showHP is read as one raw byte through the 1-byte buffer and stored as-is, with a
            // range of 0 to 255.
            s.Read(b1, 0, 1);
            showHP = b1[0];
        }
    }
}
