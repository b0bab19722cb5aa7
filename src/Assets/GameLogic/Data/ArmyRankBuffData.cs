/*
 * Reads one buff record from a binary stream: a 16-bit ID, then three strings, each a 16-bit
 * character count followed by that many UTF-16 code units. Key returns the decoded ID.
 */
using System;
using System.IO;
using System.Text;
using Assets.Core.DataManager;

namespace Assets.GameLogic.Data
{
    public class ArmyRankBuffData:DataBase
    {
        public short ID;
        public string buffName;
        public string description;
        public string buffIcon;

        public short Key()
        {
            return ID;
        }

        public void Decode(MemoryStream s)
        {
            byte[] intByte = new byte[1];
            byte[] shortByte = new byte[2];
            byte[] longByte = new byte[4];

           s.Read(shortByte,0,2);
           ID=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           // A count of 4 means 8 bytes follow, because UTF-16 uses two bytes per code unit, and a
           // count of 0 gives an empty string.
           short _buffName_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _buffName_Bytes = new byte[_buffName_Len*2];
           s.Read(_buffName_Bytes, 0, _buffName_Len*2);
           buffName = Encoding.GetEncoding("unicode").GetString(_buffName_Bytes);
  
           s.Read(shortByte,0,2);
           short _description_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _description_Bytes = new byte[_description_Len*2];
           s.Read(_description_Bytes, 0, _description_Len*2);
           description = Encoding.GetEncoding("unicode").GetString(_description_Bytes);
  
           s.Read(shortByte,0,2);
           // buffIcon is read last, and the three strings must stay in this order to line up with
           // the data.
           short _buffIcon_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _buffIcon_Bytes = new byte[_buffIcon_Len*2];
           s.Read(_buffIcon_Bytes, 0, _buffIcon_Len*2);
           buffIcon = Encoding.GetEncoding("unicode").GetString(_buffIcon_Bytes);
  
        }
    }
}
