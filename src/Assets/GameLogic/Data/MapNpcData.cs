/*
 * Decodes a map NPC record: a 16-bit ID, two 32-bit integers (type and uiType) and two
 * length-prefixed UTF-16 strings (uiName then resPath), read in that order.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class MapNpcData : DataBase
    {
        public Int16 ID;
        public Int32 type;
        public Int32 uiType;
        public String uiName;
        public String resPath;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            s.Read(b4, 0, 4);
            type = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            uiType = BitConverter.ToInt32(b4, 0);
            // Each string starts with a 16-bit character count; a count of 0 gives an empty string
            // and consumes only the 2-byte prefix.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            uiName = Encoding.GetEncoding("unicode").GetString(b21);
            // resPath follows uiName directly, so its offset depends on uiName's length.
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            resPath = Encoding.GetEncoding("unicode").GetString(b22);
        }
    }
}
