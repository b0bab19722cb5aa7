/*
 * Reads one delayed-reward record from a binary stream: a 16-bit ID followed by sixteen 32-bit
 * integers, each decoded with BitConverter in the platform's byte order. Fields are filled in
 * declaration order, so a record takes 2 + 16 × 4 = 66 bytes. Key returns the ID read first.
 */
using System;
using System.IO;
using Assets.Core.DataManager;

namespace Assets.GameLogic.Data
{
    public class ActivityDelayedRewardData:DataBase
    {
        public short ID;
        public int activityID;
        /// <summary>
        /// The perfectReward and freeReward fields are two parallel sets of the same seven values:
        /// coin, exp, star, and two item ID/count pairs.
        /// </summary>
        public int perfectRewardCoin;
        public int perfectRewardExp;
        public int perfectRewardStar;
        public int perfectRewardItemID1;
        public int perfectRewardItemCnt1;
        public int perfectRewardItemID2;
        public int perfectRewardItemCnt2;
        public int freeRewardCoin;
        public int freeRewardExp;
        public int freeRewardStar;
        public int freeRewardItemID1;
        public int freeRewardItemCnt1;
        public int freeRewardItemID2;
        public int freeRewardItemCnt2;
        public int costCrystalCnt;

        public short Key()
        {
            return ID;
        }

        public void Decode(MemoryStream s)
        {
            byte[] intByte = new byte[1];
            // shortByte serves the ID and longByte every later field, and each Read overwrites the
            // buffer before the next conversion.
            byte[] shortByte = new byte[2];
            byte[] longByte = new byte[4];

           s.Read(shortByte,0,2);
           ID=  BitConverter.ToInt16(shortByte, 0);
               
           // The ID is 2 bytes but activityID is 4. The widths must match the data exactly,
           // because each read starts where the previous one ended.
           s.Read(longByte,0,4);
           activityID=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardCoin=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardExp=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardStar=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardItemID1=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardItemCnt1=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardItemID2=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           perfectRewardItemCnt2=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardCoin=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardExp=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardStar=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardItemID1=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardItemCnt1=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardItemID2=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           freeRewardItemCnt2=  BitConverter.ToInt32(longByte, 0);
               
           // costCrystalCnt is the last field, so after it the stream sits at the first byte past
           // this 66-byte record.
           s.Read(longByte,0,4);
           costCrystalCnt=  BitConverter.ToInt32(longByte, 0);
               
        }
    }
}
