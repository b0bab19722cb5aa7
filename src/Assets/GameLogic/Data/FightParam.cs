/*
 * Decodes a fight parameter record: a 16-bit ID and three 16-bit offsets, followed by six
 * length-prefixed UTF-16 strings. The strings give a hurt effect, its animation and its bind
 * point, then the same three for a block effect. Fields are read strictly in this order from the
 * stream's current position. Because the strings vary in length, the size of the record depends on
 * the data. The 16-bit ID has the same width as MonsterData.fightParam.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class FightParam : DataBase
    {
        public Int16 ID;
        /// <summary>
        /// The offsets are signed 16-bit values, each ranging from -32768 to 32767.
        /// </summary>
        public Int16 offsetX;
        public Int16 offsetY;
        public Int16 offsetZ;
        public String hurtEffect;
        public String hurtEffectAnim;
        public String hurtBindPoint;
        public String blockEffect;
        public String blockEffectAnim;
        public String blockBindPoint;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // offsetX, offsetY and offsetZ take 2 bytes each, unlike the 4-byte integers in most
            // other records here.
            s.Read(b2, 0, 2);
            offsetX = BitConverter.ToInt16(b2, 0);
            s.Read(b2, 0, 2);
            offsetY = BitConverter.ToInt16(b2, 0);
            s.Read(b2, 0, 2);
            offsetZ = BitConverter.ToInt16(b2, 0);
            // Each string is a 16-bit character count followed by twice that many bytes, decoded
            // as UTF-16 little-endian. A count of 0 reads no text bytes and gives an empty string.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            hurtEffect = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            hurtEffectAnim = Encoding.GetEncoding("unicode").GetString(b22);
            s.Read(b2, 0, 2);
            Int16 b23_l = BitConverter.ToInt16(b2, 0);
            Byte[] b23 = new Byte[b23_l * 2];
            s.Read(b23, 0, b23_l * 2);
            hurtBindPoint = Encoding.GetEncoding("unicode").GetString(b23);
            // The block strings come after all three hurt strings, in the same order: effect,
            // animation, bind point.
            s.Read(b2, 0, 2);
            Int16 b24_l = BitConverter.ToInt16(b2, 0);
            Byte[] b24 = new Byte[b24_l * 2];
            s.Read(b24, 0, b24_l * 2);
            blockEffect = Encoding.GetEncoding("unicode").GetString(b24);
            s.Read(b2, 0, 2);
            Int16 b25_l = BitConverter.ToInt16(b2, 0);
            Byte[] b25 = new Byte[b25_l * 2];
            s.Read(b25, 0, b25_l * 2);
            blockEffectAnim = Encoding.GetEncoding("unicode").GetString(b25);
            s.Read(b2, 0, 2);
            Int16 b26_l = BitConverter.ToInt16(b2, 0);
            Byte[] b26 = new Byte[b26_l * 2];
            s.Read(b26, 0, b26_l * 2);
            blockBindPoint = Encoding.GetEncoding("unicode").GetString(b26);
        }
    }
}
