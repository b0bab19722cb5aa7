/*
 * Decodes a fixed-size global settings record: a 16-bit ID followed by nineteen 32-bit integers,
 * 78 bytes in all. The integers cover forge costs and the base forge success rate, tavern costs
 * and free count, the loading tip count, catcher hire cost and ID, the revive item ID, practice
 * costs, the refine start value and step, and the bulletin cost. Decode reads them in declaration
 * order from the stream's current position.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class GlobalConfig : DataBase
    {
        public Int16 ID;
        /// <summary>
        /// The low and high forge costs are separate fields, read low first.
        /// </summary>
        public Int32 EquipForgeCost_low;
        public Int32 EquipForgeCost_high;
        public Int32 BaseForgeSuccessRate;
        public Int32 TavernCost1;
        public Int32 TavernCost2;
        public Int32 TavernFreeCount;
        public Int32 LoadingTipsCount;
        public Int32 HireCatcherCost;
        public Int32 HireCatcherID;
        public Int32 reviveItemID;
        public Int32 practiceCoin;
        /// <summary>
        /// practiceGold1 to practiceGold5 are five consecutive values starting at record offset 46.
        /// </summary>
        public Int32 practiceGold1;
        public Int32 practiceGold2;
        public Int32 practiceGold3;
        public Int32 practiceGold4;
        public Int32 practiceGold5;
        public Int32 refineInitVal;
        public Int32 refineStep;
        public Int32 bulletinCost;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // Every value after the ID takes 4 bytes, so field k (counting from 1) starts at
            // offset 2 + (k − 1) × 4. bulletinCost, the 19th field, starts at 74.
            s.Read(b4, 0, 4);
            EquipForgeCost_low = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            EquipForgeCost_high = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            BaseForgeSuccessRate = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            TavernCost1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            TavernCost2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            TavernFreeCount = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            LoadingTipsCount = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            HireCatcherCost = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            HireCatcherID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            reviveItemID = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceCoin = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceGold1 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceGold2 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceGold3 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceGold4 = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            practiceGold5 = BitConverter.ToInt32(b4, 0);
            // refineInitVal and refineStep are read as a pair just before bulletinCost.
            s.Read(b4, 0, 4);
            refineInitVal = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            refineStep = BitConverter.ToInt32(b4, 0);
            s.Read(b4, 0, 4);
            bulletinCost = BitConverter.ToInt32(b4, 0);
        }
    }
}
