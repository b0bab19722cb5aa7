/*
 * Decodes an item record from a binary stream. The record holds a 16-bit ID and a 16-bit type, two
 * length-prefixed UTF-16 strings (name and description) and thirteen 32-bit integers. The integers
 * cover limits, quality, buy and sell currency and price, the icon, gold replacement, the use
 * effect, the time limit and the destroy flag. A trailing 16-bit vipLimit ends the record. Decode
 * reads these in exactly this order, and the strings make the total size depend on their lengths.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class ItemData : DataBase
    {
        public Int16 ID;
        /// <summary>
        /// type is 16-bit, unlike most numeric fields here, so it must be read with a 2-byte read.
        /// </summary>
        public Int16 type;
        public String name;
        public String description;
        public Int32 levelLimit;
        public Int32 fameLimit;
        public Int32 quality;
        public Int32 buyCurrency;
        public Int32 buyPrice;
        public Int32 sellCurrency;
        public Int32 sellPrice;
        public Int32 iconID;
        public Int32 goldReplace;
        public Int32 useEffectType;
        public Int32 useEffect;
        public Int32 timeLimit;
        public Int32 isDestroy;
        public Int16 vipLimit;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            s.Read(b2, 0, 2);
            type = BitConverter.ToInt16(b2, 0);
            // Each string is a 16-bit character count followed by count × 2 bytes of UTF-16
            // little-endian text, so a 10-character description takes 22 bytes.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            name = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            description = Encoding.GetEncoding("unicode").GetString(b22);
            // The thirteen Int32 fields after the strings take 52 bytes.
            s.Read(b4, 0, 4);
            levelLimit = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            fameLimit = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            quality = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            buyCurrency = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            buyPrice = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            sellCurrency = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            sellPrice = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            iconID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            goldReplace = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            useEffectType = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            useEffect = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            timeLimit = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            isDestroy = BitConverter.ToInt32(b4, 0);
            // vipLimit is a 2-byte value, so the record ends 2 bytes after isDestroy rather than
            // 4.
            s.Read(b2, 0, 2);
            vipLimit = BitConverter.ToInt16(b2, 0);
        }

        /// <summary>
        /// The empty constructor leaves every field at its default, 0 or null, until Decode fills
        /// it.
        /// </summary>
        public ItemData()
        {
        }
    }
}
