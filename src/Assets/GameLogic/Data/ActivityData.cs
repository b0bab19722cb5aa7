/*
 * Reads one activity record from a binary stream into public fields in one fixed order. Numbers
 * are 16-bit or 32-bit integers taken with BitConverter in the platform's byte order. Strings are
 * a 16-bit character count followed by that many UTF-16 code units. Key returns the ID that Decode
 * reads first, so it is 0 until Decode has run.
 */
using System;
using System.IO;
using System.Text;
using Assets.Core.DataManager;

namespace Assets.GameLogic.Data
{
    public class ActivityData:DataBase
    {
        public short ID;
        public string activityName;
        public short allDay;
        public short startTime;
        public short endTime;
        public string desc;
        public short MapId;
        public short maxPlayer;
        public string activityIcon;
        public int minLevel;
        public int maxLevel;
        public int dontShowInMainUI;
        public string queryString;

        public short Key()
        {
            return ID;
        }

        public void Decode(MemoryStream s)
        {
            // shortByte and longByte are reused for every numeric field, and each Read overwrites
            // the buffer before the next conversion.
            byte[] intByte = new byte[1];
            byte[] shortByte = new byte[2];
            byte[] longByte = new byte[4];

           s.Read(shortByte,0,2);
           ID=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           // The count is in characters, not bytes: a count of 5 means 10 bytes follow, since the
           // "unicode" encoding is UTF-16 with two bytes per code unit. A count of 0 gives an
           // empty string, and a negative count makes the array size negative, so the allocation
           // throws.
           short _activityName_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _activityName_Bytes = new byte[_activityName_Len*2];
           s.Read(_activityName_Bytes, 0, _activityName_Len*2);
           activityName = Encoding.GetEncoding("unicode").GetString(_activityName_Bytes);
  
           s.Read(shortByte,0,2);
           allDay=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           startTime=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           endTime=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           short _desc_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _desc_Bytes = new byte[_desc_Len*2];
           s.Read(_desc_Bytes, 0, _desc_Len*2);
           desc = Encoding.GetEncoding("unicode").GetString(_desc_Bytes);
  
           s.Read(shortByte,0,2);
           MapId=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           maxPlayer=  BitConverter.ToInt16(shortByte, 0);
               
           s.Read(shortByte,0,2);
           short _activityIcon_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _activityIcon_Bytes = new byte[_activityIcon_Len*2];
           s.Read(_activityIcon_Bytes, 0, _activityIcon_Len*2);
           activityIcon = Encoding.GetEncoding("unicode").GetString(_activityIcon_Bytes);
  
           // minLevel, maxLevel and dontShowInMainUI are 4-byte fields, unlike the 2-byte numbers
           // before them. Decode never seeks and each read starts where the last ended, so reading
           // any field with the wrong width shifts every field after it.
           s.Read(longByte,0,4);
           minLevel=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           maxLevel=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(longByte,0,4);
           dontShowInMainUI=  BitConverter.ToInt32(longByte, 0);
               
           s.Read(shortByte,0,2);
           short _queryString_Len = BitConverter.ToInt16(shortByte, 0);
           byte[] _queryString_Bytes = new byte[_queryString_Len*2];
           s.Read(_queryString_Bytes, 0, _queryString_Len*2);
           queryString = Encoding.GetEncoding("unicode").GetString(_queryString_Bytes);
  
        }
    }
}
