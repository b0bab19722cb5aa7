/*
 * Data record for one displayed message: an ID, a left or right show type, its base data and an
 * optional parameter string that defaults to null.
 */
using System;

using Assets.Core;

using Assets.GameLogic.Data;

namespace Assets.GameLogic.GameModules.MessageModule
{
    public class DisplayerMessage
    {
        public enum ShowType
        {
            Left,
            Right
        }

        public int ID;
        public ShowType Type;

        public DisplayerMessageData BaseData;
        public string Para;


        public DisplayerMessage(int id, ShowType type, DisplayerMessageData data, string para = null)
        {
            ID = id;
            Type = type;
            BaseData = data;
            Para = para;
        }
    }

}
