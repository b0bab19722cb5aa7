/*
 * Plain data holders for chat and notices. ChatMessage carries one chat line: its channel, sender,
 * text, timestamp and an optional attached pack item. GMMessage holds a command with two numbers
 * and a text. ShowMsg holds a label's text with its timing and repeat count. None of them does
 * more than set fields.
 */
using Assets.GameLogic.GameModules.PackModule;

namespace Assets.GameLogic.GameModules.ChatModule
{
    /// <summary>
    /// 聊天消息
    /// </summary>
    public class ChatMessage
    {
        public int messageType;
        public int channelID;
        public int channelType;
        public string name;
        public string content;
        public long time;
        public bool isRecord;
        public bool received;//是否由服务器接受
        public PackObject itemObjt;
        public int vipLv;
        public int IsGM;
        // Channels and message types as the chat server numbers them (CONSTANT.CHAT_*); Client
        // marks a line the client adds itself.
        public enum ChannelType { World = 1, Person = 2, Announce = 3, Gang = 4 }
        public enum MessageType { Client = 0, Normal = 1, Notice = 2, Feedback = 4, Trumpet = 10 }
        /// <summary>
        /// Channel id, VIP level, the record flag and IsGM are not parameters. They start at 0 or
        /// false, while received starts true, so callers set them afterwards when they need other
        /// values.
        /// </summary>
        public ChatMessage(int msgType, int chType,string namePara,string contentPara,long timePara = 0,PackObject objt = null)
        {
            messageType = msgType;
            channelID = 0;
            channelType = chType;
            name = namePara;
            content = contentPara;
            time = timePara;
            isRecord = false;
            received = true;
            itemObjt = objt;
            vipLv = 0;
        }
    }
    public class GMMessage
    {
        public string cmd;
        public int number1;
        public int number2;
        public string message;
    }

	public class ShowMsg
	{
		public string LabelContent;
        public int ContinueTime;
        public int ShowTimes;
        public int StartTime;
        public int DistanceTime;

        /// <summary>
        /// Arguments come in the order content, start, continue, distance, show count, which
        /// differs from the field order.
        /// </summary>
        public ShowMsg(string content, int startTime, int continueTime, int distanceTime, int showTimes)
        {
            LabelContent = content;
            ContinueTime = continueTime;
            DistanceTime = distanceTime;
            ShowTimes = showTimes;
            StartTime = startTime;
        }
    }
	
}
