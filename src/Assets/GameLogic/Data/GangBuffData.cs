/*
 * Decodes a gang buff record in this order: a 16-bit ID, two 32-bit integers (reputation and
 * type), three length-prefixed UTF-16 strings (iconName, name, description) and a final 32-bit
 * effect. The two integers before the strings sit at fixed offsets 2 and 6. effect's position
 * varies with the total length of the strings.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class GangBuffData : DataBase
    {
        public Int16 ID;
        public Int32 reputation;
        public Int32 type;
        public String iconName;
        public String name;
        public String description;
        public Int32 effect;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            s.Read(b4, 0, 4);
            reputation = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            type = BitConverter.ToInt32(b4, 0);
            // The strings are read as icon name, then name, then description. Each prefix counts
            // UTF-16 characters, so a prefix of 2 reads 4 bytes.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            iconName = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b22);
            s.Read(b2, 0, 2);
            Int16 b23_l = BitConverter.ToInt16(b2, 0);
            Byte[] b23 = new Byte[b23_l * 2];
            s.Read(b23, 0, b23_l * 2);
            description = Encoding.GetEncoding("unicode").GetString(b23);
            // effect occupies the last 4 bytes of the record.
            s.Read(b4, 0, 4);
            effect = BitConverter.ToInt32(b4, 0);
        }
    }
}
