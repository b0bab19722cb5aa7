/*
 * Keeps the client's chat state. It logs in to the chat connection and registers the world,
 * personal and gang channels, then decodes incoming chat packets into ChatMessage objects and
 * files them into capped per-channel lists plus an all-messages list. SendMessage routes outgoing
 * text in one of three ways: client GM commands run locally, other GM commands go to the main
 * connection, and everything else is sent as ordinary chat. Each Update call re-registers the gang
 * channel when the gang attribute changes, and at most once per whole second hands the list for
 * the channel selected in ChatView to subscribers. Private messages are also appended to a
 * per-character record file, which is read back in pages and trimmed once it passes 1 MiB.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using Assets.Core;
using CProto;
using Assets.Core.Network;
using Assets.Core.Helper;
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.RelationshipModule;

namespace Assets.GameLogic.GameModules.ChatModule
{
	/// <summary>
	/// Chat manager.
	/// </summary>
	public class ChatManager:IDisposable
	{
		/// <summary>
		/// Forwards to Module&lt;ChatManager&gt;.Instance; the class keeps no static field of its
		/// own.
		/// </summary>
		public static ChatManager Instance { get { return Assets.Core.Module<ChatManager>.Instance; } }
		#region field

		//GM命令

		//GM指令标识
		private const string GMSIGN="/GM";
		/// <summary>
		/// A bare "/help" is rewritten to "/GM/help" in SendMessage; once CheckGMMsg strips GMSIGN,
		/// the remainder matches this constant in CreateGMMsg.
		/// </summary>
		private const string GMHELP="/help";

		//消息类型
		public enum MsgType
		{
			Normal,
			GMServer,
			GMClient,
			GMHelp
		}

		/// <summary>
		/// CheckGMMsg sets this and SendMessage reads it right afterwards to pick a route, so it is
		/// reset to Normal before every check.
		/// </summary>
		private MsgType _msgType;
		private Player _master;
		private uint _gangId;
		/// <summary>
		/// Holds whole seconds of Time.realtimeSinceStartup and throttles the list refresh in
		/// Update.
		/// </summary>
		private int _oldTime;
		private int _newTime;
		/// <summary>
		/// Set when a received private message arrives and cleared when Update refreshes while the
		/// personal channel is selected.
		/// </summary>
		private bool _newPersonMessage;
		/// <summary>
		/// Records the last channel Update refreshed; a change triggers ResetListPosition.
		/// </summary>
		private ChatView.ChannelType _preChannel;
		public TweenPosition moveTween;
		public int Index;
		private bool _isShow;
		
		//聊天消息队列
		private List<ChatMessage> _allMessages=new List<ChatMessage>();
		/// <summary>
		/// The all, world and gang lists are capped at 200 by FIFOList, and the personal list at
		/// 1000.
		/// </summary>
		private List<ChatMessage> _worldMessages=new List<ChatMessage>();
		private List<ChatMessage> _personMessages=new List<ChatMessage>();
		private List<ChatMessage> _gangMessages=new List<ChatMessage>();

		//聊天历史记录条数
		private int _recordCnt=1;
		/// <summary>
		/// Counts the private entries already in _personMessages, whether loaded from the file or
		/// written live; paging skips this many of the newest file entries.
		/// </summary>
		private int _oldCnt=0;
		
		/// <summary>
		/// The number typed after "/GM" indexes this list, e.g. "/GM 0 100 0" picks "add_copper"
		/// with parameters 100 and 0.
		/// </summary>
		private List<string> _gmCmd=new List<string>();
		/// <summary>
		/// Localized help lines, echoed as client messages when "/help" is entered.
		/// </summary>
		private List<string> _gmHelp=new List<string>();

		//系统公告队列
		public List<string> SysList=new List<string>();
		
		//超大喇叭
		public bool ShowTrumpetUI=true;
		#endregion

		//设置私聊时屏蔽自己的名字
		private Queue<string> _personNames=new Queue<string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="Assets.GameLogic.ChatModule.ChatManager"/> class.
		/// </summary>
		public ChatManager()
		{
			// _master must be set before ChatLogin, which logs an error and sends nothing when it
			// is null.
			_master=Module<CharacterManager>.Instance.MasterPlayer();
			GameOnlineManager.ChatConnection.RegisterMsg(IDDefine.CHAT_MESSAGESC_ID,OnChatMessage);
			GameOnlineManager.MainConnection.RegisterMsg((ushort)CONSTANT.USE_TRUMPETSC,OnUseTrumpet);
			ChatLogin();
			InitialGMCMD();
		}

		/// <summary>
		/// Raises the refresh chat list event.
		/// </summary>
		public event RefreshChatListHandler refreshChatListEventHandler;
		public event RefreshChatTableHandler refreshChatTableEventHandler;

		/// <summary>
		/// Gets a value indicating whether this instance is new person message.
		/// </summary>
		/// <value><c>true</c> if this instance is new person message; otherwise, <c>false</c>.</value>
		public bool NewPersonMessage{get{return _newPersonMessage;}}

		/// <summary>
		/// Gets the name of the person.w
		/// </summary>
		/// <value>The name of the person.</value>
		public string PersonName
		{
			// Each read dequeues, so it consumes one name; reading an empty queue throws
			// InvalidOperationException, which is why OnChatMessage checks Count first.
			get
			{
				lock(_personNames)
				{
					return _personNames.Dequeue();
				}
			}
			set
			{
				lock(_personNames)
				{
					// Names are matched to echoed private messages in the order they were queued.
					_personNames.Enqueue(value);
				}
			}
		}

		/// <summary>
		/// Gets the world messages.
		/// </summary>
		/// <value>The world messages.</value>
		public List<ChatMessage> WorldMessages{get{return _worldMessages;}}
		
		/// <summary>
		/// Initials the GMC.
		/// </summary>
		private void InitialGMCMD()
		{
			//数量系统
			_gmCmd.Add("add_copper");
			_gmCmd.Add("add_power");
			_gmCmd.Add("add_exp");
			_gmCmd.Add("add_merit");
			_gmCmd.Add("add_soulf");
			_gmCmd.Add("add_soulc");
			_gmCmd.Add("add_clover");
			_gmCmd.Add("add_buddytoken");
			
			//任务
			_gmCmd.Add("add_quest");
			_gmCmd.Add("del_quest");
			_gmCmd.Add("add_quest_submit");
			
			//跳地图
			_gmCmd.Add("warp");
			
			//内容
			_gmCmd.Add("add_item");
			_gmCmd.Add("clear_quest");
			_gmCmd.Add("clear_elite");
			_gmCmd.Add("add_golden");
			
			//系统消息
			_gmCmd.Add("sys_message");
			//客户端
			_gmCmd.Add("client_gm");
			
			//帮助
			_gmHelp.Add(Localization.GetString("chat_help0"));//0，输入/help命令查看可用命令及使用说明
			_gmHelp.Add(Localization.GetString("chat_help1"));//1,银币指令、用法
			_gmHelp.Add(Localization.GetString("chat_help2"));//2,元宝指令、用法
			_gmHelp.Add(Localization.GetString("chat_help3"));//3,经验指令、用法
			_gmHelp.Add(Localization.GetString("chat_help4"));//4,金袋指令、用法
			_gmHelp.Add(Localization.GetString("chat_help5"));//5,灵力指令、用法
			_gmHelp.Add(Localization.GetString("chat_help6"));//6,仙魂指令、用法
			_gmHelp.Add(Localization.GetString("chat_help7"));//7,天地精华指令、用法
			_gmHelp.Add(Localization.GetString("chat_help8"));//8,好友点指令、用法
			_gmHelp.Add(Localization.GetString("chat_help9"));//9,新建任务指令、用法
			_gmHelp.Add(Localization.GetString("chat_help10"));//10,删除任务指令、用法
			_gmHelp.Add(Localization.GetString("chat_help11"));//11,直接提交任务指令、用法
			_gmHelp.Add(Localization.GetString("chat_help12"));//12,跳转场景指令、用法
		}
		
		/// <summary>
		/// Chats the login.
		/// </summary>
		public void ChatLogin()
		{
			if (_master == null)
			{
				Debug.LogError ("Login account error.");
				return;
			}
			
			// The login request goes out first, followed by the channel registrations on the same
			// chat connection.
			CMD_CHAT_LOGINCS req = new CMD_CHAT_LOGINCS();
			req.m_dwRoleID=_master.GetRoleDBID();
			req.Cmd=IDDefine.CHAT_LOGINCS_ID;		
			GameOnlineManager.ChatConnection.SendMsg(req);

			//加入世界频道
			CMD_CHAT_CHANNEL_REGISTERCS cmdTowld = new CMD_CHAT_CHANNEL_REGISTERCS();
			// The world channel uses the single ID 0.
			cmdTowld.m_dwChannelID = 0;
			cmdTowld.m_dwChannelType=(uint)ChatMessage.ChannelType.World;
			cmdTowld.Cmd = IDDefine.CHAT_CHANNEL_REGISTERCS_ID;
			GameOnlineManager.ChatConnection.SendMsg(cmdTowld);
			
			//加入个人接收频道(私聊)
			CMD_CHAT_CHANNEL_REGISTERCS cmdPersonal = new CMD_CHAT_CHANNEL_REGISTERCS();
			// The personal channel ID is derived from the master's name through WelnoRio.Md5SumInt
			// and then cast to uint.
			cmdPersonal.m_dwChannelID = (uint)WelnoRio.Md5SumInt(_master.Name);
			cmdPersonal.m_dwChannelType=(uint)ChatMessage.ChannelType.Person;
			cmdPersonal.Cmd = IDDefine.CHAT_CHANNEL_REGISTERCS_ID;
			GameOnlineManager.ChatConnection.SendMsg(cmdPersonal);
			
			
			//立刻加入个人公会频道
			_gangId = _master.GetAttribute (CONSTANT.LIFEATT_GANG_ID);
			if (_gangId>0)
			{
				CMD_CHAT_CHANNEL_REGISTERCS cmdTeam = new CMD_CHAT_CHANNEL_REGISTERCS();
				cmdTeam.m_dwChannelID = _gangId ;
				cmdTeam.m_dwChannelType =(uint)ChatMessage.ChannelType.Gang;
				cmdTeam.Cmd = IDDefine.CHAT_CHANNEL_REGISTERCS_ID;
				GameOnlineManager.ChatConnection.SendMsg(cmdTeam);
			}
		}
		
		public void Dispose()
		{
			// Removes the same handlers the constructor added. Because the lists are then nulled,
			// any later call that touches them, such as Update or HandlerChatMsg, throws
			// NullReferenceException.
			GameOnlineManager.ChatConnection.UnregisterMsg(IDDefine.CHAT_MESSAGESC_ID,OnChatMessage);
			GameOnlineManager.MainConnection.UnregisterMsg((ushort)CONSTANT.USE_TRUMPETSC,OnUseTrumpet);

			_allMessages.Clear();
			_worldMessages.Clear();
			_personMessages.Clear();
			_gangMessages.Clear();
			_gmCmd.Clear();
			_gmHelp.Clear();

			_allMessages=null;
			_personMessages=null;
			_worldMessages=null;
			_gangMessages=null;
			_gmCmd=null;
			_gmHelp=null;
		}
		
		/// <summary>
		/// Sends the message.
		/// </summary>
		/// <param name="msg">Message.</param>
		public void SendMessage(ChatMessage msg)
		{
			// "/help" lists the GM commands (chat_help0); "/GM opentest", "showfps" and "closefps" are the client's tests below.
			if(msg.content.Equals(GMHELP)) msg.content=GMSIGN+GMHELP;
			// The three client test commands skip CheckGMMsg, stay Normal and are handled inside
			// SendChatMessage. Any other "/GM" text is parsed, and malformed arguments throw from
			// int.Parse or the list index.
			_msgType=MsgType.Normal;
			GMMessage gmMsg=Regex.IsMatch(msg.content,"^/GM (opentest|showfps|closefps)$")?null:CheckGMMsg(msg);
			// A GMHelp result matches no branch, so nothing is sent; the help lines were already
			// posted by CreateGMMsg.
			if(_msgType==MsgType.GMClient)
				NativeGMOps.ExecuteGM(gmMsg.message,gmMsg.number1,gmMsg.number2);
			else if(_msgType==MsgType.GMServer)
				SendGMMessage(gmMsg);
			else if(_msgType==MsgType.Normal)
				SendChatMessage(msg);
		}
		
		/// <summary>
		/// Sends the GM message.
		/// </summary>
		/// <param name="msg">Message.</param>
		private void SendGMMessage(GMMessage msg)
		{
			CMD_GMCS req = new CMD_GMCS();
			// Reads the master fresh from CharacterManager rather than using _master.
			req.m_dwUserID=Module<CharacterManager>.Instance.MasterPlayer().GetRoleDBID();
			req.m_szCmd=ConvertToBytes(msg.cmd);
			// The length fits in a byte because TempMethod caps the UTF-8 encoding at 255 bytes.
			req.m_szCmd_arraylen=(byte)req.m_szCmd.Length;
			req.m_dwPara1=msg.number1;
			req.m_dwPara2=msg.number2;
			req.Cmd=IDDefine.CMD_GMCS_ID;		
			GameOnlineManager.MainConnection.SendMsg(req);
		}
		
		/// <summary>
		/// Sends the chat message.
		/// </summary>
		/// <param name="msg">Message.</param>
		private void SendChatMessage(ChatMessage msg)
		{
			#region open testImport network
			// These exact strings are handled locally and never reach the server.
			if(msg.content.Equals("/GM opentest"))
			{
				MainUI.Instance.ShowUIBlock("ChatUI",false);
				MainUI.Instance.ToggleUIBlock("NetWorkTestUI");
				return;
			}else if (msg.content.Equals("/GM showfps"))
			{
				NativeGMOps.ExecuteGM("showfps",1,0);
				return;
			}else if (msg.content.Equals("/GM closefps"))
			{
				NativeGMOps.ExecuteGM("showfps",0,0);
				return;
			}
			#endregion
			
			// Player feedback goes to the Announce channel without a GM flag and shows a success
			// notice once sent.
			if(msg.messageType == (int)ChatMessage.MessageType.Feedback&&msg.channelType==(int)ChatMessage.ChannelType.Announce)
			{
				//玩家反馈
				CMD_CHAT_MESSAGECS req = new CMD_CHAT_MESSAGECS();
				req.m_dwChannelID = (uint)msg.channelID;
				req.m_dwChannelType = (uint)msg.channelType;
				req.m_dwMessageType = (uint)msg.messageType;
				req.m_dwVIP = msg.vipLv;
				req.m_szName = ConvertToBytes(msg.name);
				req.m_szName_arraylen = (byte)req.m_szName.Length;
				req.m_szMessage = ConvertToBytes(msg.content);
				req.m_szMessage_arraylen = (byte)req.m_szMessage.Length;
				req.Cmd = IDDefine.CHAT_MESSAGECS_ID;
				GameOnlineManager.ChatConnection.SendMsg(req);
				UIMsgCenter.Notify(Localization.GetString("setting_feedbacksuccess"),false);
			}else{
				GameServer server=Module<GameOnlineManager>.Instance.ServerManager.CurrentServer;

				// Only ever raises the flag to 1; otherwise the message keeps whatever IsGM value
				// it arrived with.
				if(server.GMAccount==1)
				{
					msg.IsGM = 1;
				}
				CMD_CHAT_MESSAGECS req = new CMD_CHAT_MESSAGECS();
				req.m_dwChannelID = (uint)msg.channelID;
				req.m_dwChannelType = (uint)msg.channelType;
				req.m_dwMessageType = (uint)msg.messageType;
				req.m_dwVIP = msg.vipLv;
				req.m_dwGM = msg.IsGM;
				req.m_szName = ConvertToBytes(msg.name);
				req.m_szName_arraylen = (byte)req.m_szName.Length;
				req.m_szMessage = ConvertToBytes(msg.content);
				req.m_szMessage_arraylen = (byte)req.m_szMessage.Length;
				req.Cmd = IDDefine.CHAT_MESSAGECS_ID;
				GameOnlineManager.ChatConnection.SendMsg(req);
			}
		}
		
		void OnUseTrumpet(ref byte[] data,int msgLen)
		{
			CMD_USE_TRUMPETSC msg=new CMD_USE_TRUMPETSC();
			msg.Decode(ref data,0,msgLen);
			int index=msg.m_dwID;
			// Setting ShowTrumpetUI to false suppresses one TrumpetUI toggle; the flag then
			// returns to true, so the next reply shows again.
			if(ShowTrumpetUI)
			{
				MainUI.Instance.ToggleUIBlock("TrumpetUI");
			}
			ShowTrumpetUI=true;
		}

		/// <summary>
		/// Raises the chat message event.
		/// </summary>
		/// <param name="msg">Message.</param>
		void OnChatMessage(ref byte[] data,int msgLen)
		{
			CMD_CHAT_MESSAGESC msg = new CMD_CHAT_MESSAGESC();
			msg.Decode(ref data,0,msgLen);
			
			//解析消息体
			string name=ConvertToString(msg.m_szName);
			string content=ConvertToString(msg.m_szMessage);
			//构造消息
			ChatMessage chat = new ChatMessage((int)msg.m_dwMessageType,(int)msg.m_dwChannelType,name,content,DateTime.Now.ToBinary());
			chat.vipLv=msg.m_dwVIP;
			chat.IsGM=msg.m_dwGM;
			Player master=Module<CharacterManager>.Instance.MasterPlayer();
			// A personal-channel message bearing the master's own name is treated as one the
			// master sent. If a partner name is queued, it is marked not received and relabeled
			// with the oldest queued name, consuming that entry.
			if(chat.channelType==(int)ChatMessage.ChannelType.Person && chat.name == master.Name && _personNames.Count>0)
			{
			   chat.received=false;
			   chat.name=PersonName;
			}
			
			HandlerChatMsg(chat);
		}

		public void OnClientMessage(string msg,string name="",int channel=0)
		{
			// Client-side lines use time 0 and pass through the same blacklist and routing as
			// server messages.
			ChatMessage chat = new ChatMessage((int)ChatMessage.MessageType.Client,channel,name,msg,0);
			HandlerChatMsg(chat);
		}
		
		/// <summary>
		/// Handlers the chat message.
		/// </summary>
		/// <param name="msg">Message.</param>
		void HandlerChatMsg(ChatMessage msg)
		{
			//黑名单关系人聊天过滤
			if(Module<RelationshipManager>.Instance.CheckBlacklist(msg.name))
				return;
			
			//原始聊天队列添加
			if (msg.messageType != (int)ChatMessage.MessageType.Notice)
			{
				// Notices stay out of the all-messages list and go only to the system marquee.
				_allMessages.Add(msg);
				
				// FIFOList trims in place and returns the same instance.
				_allMessages = FIFOList(_allMessages);
			}
			//根据消息类型分类处理
			RefreshMessageType(msg);
		}
		
		void RefreshChannel(ChatMessage message)
		{
			List<ChatMessage> worldMessage=null;
			// Only World, Gang and Person are stored per channel; any other channel type stays
			// only in _allMessages.
			switch((ChatMessage.ChannelType)message.channelType)
			{
			case ChatMessage.ChannelType.World:
				lock(_worldMessages)
				{
					//添加到一般聊天队列
					_worldMessages.Add(message);
					//一般队列更新，先进先出，每次循环满一个子项
					_worldMessages = FIFOList(_worldMessages);
					
					worldMessage = _worldMessages;
				}
				break;
			case ChatMessage.ChannelType.Gang:
				lock(_gangMessages)
				{
					//添加到一般聊天队列
					_gangMessages.Add(message);
					//一般队列更新，先进先出，每次循环满一个子项
					_gangMessages = FIFOList(_gangMessages);
					
					worldMessage = _gangMessages;
				}
				break;
				
			case ChatMessage.ChannelType.Person:
				
				//添加到一般聊天队列
				lock(_personMessages)
				{
					_personMessages.Add(message);
					//一般队列更新，先进先出，每次循环满一个子项
					_personMessages = FIFOList(_personMessages,1000);
					
					worldMessage = _personMessages;
					
					//是否私聊状态
					if(message.received)
					{
						_newPersonMessage=true;
					}
					// Only Normal private messages are persisted and counted in _oldCnt, which
					// keeps the file skip index aligned; Client-type private lines live only in
					// memory.
					if(message.messageType == (int)ChatMessage.MessageType.Normal){
						_oldCnt++;
						//加入历史聊天记录
						WritePersonMessage(message);
						// After the relabeling in OnChatMessage, this name is the partner's for
						// messages the master sent.
						Module<RelationshipManager>.Instance.AddRecentContacts(message.name);
					}
				}
				
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Refreshs the type of the message.
		/// </summary>
		/// <param name="message">Message.</param>
		void RefreshMessageType(ChatMessage message)
		{
			switch(message.messageType)
			{
			// Normal and Client messages go to the channel lists, Notice to the marquee queue with
			// Index counting them, and Trumpet to the Trumpet view; any other type is only kept in
			// _allMessages.
			case (int)ChatMessage.MessageType.Normal:
				RefreshChannel(message);
				break;
			case (int)ChatMessage.MessageType.Client:
				RefreshChannel(message);
				break;
			case (int)ChatMessage.MessageType.Notice:
				AddMsg(message.content);
				Index++;
				break;
			case (int)ChatMessage.MessageType.Trumpet:
				ShowTrumpetMsg(message);
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Update this instance.
		/// </summary>
		public void Update()
		{			
			//动态加载公会id
			RegisterGangChannel();
			
			// Both times are truncated to whole seconds, so the refresh fires when the integer
			// second changes. For example, with _oldTime set at 5.9s, a call at 6.0s refreshes
			// after 0.1s.
			_newTime = (int)Time.realtimeSinceStartup;
			
			if (_newTime-_oldTime >=1)
			{
				ChatView.ChannelType type = ChatView.Instance.currentChannel;
				switch(type)
				{
					case ChatView.ChannelType.AllChannel:
						// AllChannel shows _allMessages, and an unknown selection pushes an empty
						// list.
						FireWorldChannelEvent(_allMessages);
						break;
					case ChatView.ChannelType.WorldChannel:
						FireWorldChannelEvent(_worldMessages);
						break;
					case ChatView.ChannelType.TeamChannel:
						FireWorldChannelEvent(_gangMessages);
						break;
					case ChatView.ChannelType.PersonChannel:
						// Viewing the personal channel counts as having read new private messages.
						_newPersonMessage=false;
						FireWorldChannelEvent(_personMessages);
						break;
					default:
						FireWorldChannelEvent(new List<ChatMessage>());
						break;		
				}
				
				
				if(_preChannel!=type)
				{
					_preChannel=type;
					ChatView.Instance.ResetListPosition();
				}
				
				_oldTime=_newTime;
			}
		}

		/// <summary>
		/// Registers the gang channel.
		/// </summary>
		void RegisterGangChannel()
		{
			// Compares the gang attribute with the last value seen: a nonzero new value registers
			// that gang's channel, and 0 sends an unregister request.
			uint gangId = _master.GetAttribute (CONSTANT.LIFEATT_GANG_ID);
			//在一定时间间隔内(如果加入别的公会或者从其他公会里踢出，就添加或退出频道)
			if (gangId != _gangId)
			{
				_gangId = gangId;
				if( gangId > 0)
				{
					CMD_CHAT_CHANNEL_REGISTERCS cmdTeam = new CMD_CHAT_CHANNEL_REGISTERCS();
					cmdTeam.m_dwChannelID = _gangId;
					cmdTeam.m_dwChannelType = (uint)ChatMessage.ChannelType.Gang;
					cmdTeam.Cmd = IDDefine.CHAT_CHANNEL_REGISTERCS_ID;
					GameOnlineManager.ChatConnection.SendMsg(cmdTeam);
				}else{//退公会
					CMD_CHAT_CHANNEL_UNREGISTERCS cmdTmp=new CMD_CHAT_CHANNEL_UNREGISTERCS();
					cmdTmp.m_dwChannelID = _master.GetAttribute (CONSTANT.LIFEATT_GANG_ID);
					cmdTmp.m_dwChannelType = (uint)ChatMessage.ChannelType.Gang;
					cmdTmp.Cmd = IDDefine.CHAT_CHANNEL_REGISTERCS_ID;
					GameOnlineManager.ChatConnection.SendMsg(cmdTmp);
				}
			}			
		}
		
		/// <summary>
		/// Refreshs the person messages.
		/// </summary>
		public void RefreshPersonMessages()
		{
			// Loads up to 50 older records while keeping the list at no more than 1000. For
			// example, with 980 held, count becomes 1030, is capped to 1000, and addCount is 20.
			// With 1000 already held, addCount is 0 and nothing loads.
			int count= _personMessages.Count + 50;

			//最大聊天表列数是1000

			count = count >1000 ? 1000:count;
			int addCount=count - _personMessages.Count;
			
			lock(_personMessages)
			{
				ReadPersonMessages(_personMessages,_oldCnt + addCount);
			}
		}

		string RecordPath
		{
			get
			{
				Player master=Module<CharacterManager>.Instance.MasterPlayer();
				// Each character gets its own folder, holding a file named record.
				string path= Application.persistentDataPath + "//" + master.Name+"//record";
				return path;
			}
		}

		/// <summary>
		/// Reads the person messages.
		/// </summary>
		/// <param name="list">List.</param>
		/// <param name="listCount">List count.</param>
		public void ReadPersonMessages(List<ChatMessage> list,int listCount)
		{
			// The file holds two lines per entry (header, then content), with the newest at the
			// end. Entry c, counted back from the newest, has its header at line
			// (_recordCnt-c)*2-2. With 5 entries, _oldCnt 2 and listCount 4, headers 4 and 2 are
			// read and each is inserted at the front, so the list stays oldest-first.
			int myOldCnt=_oldCnt;
			// When _oldCnt reaches _recordCnt, every entry is already loaded and the file is not
			// opened.
			if(myOldCnt<_recordCnt)
			{
				string recordPath=RecordPath;
				string[] arr=null;
				if(File.Exists(recordPath))
				{
					arr=File.ReadAllLines(recordPath);
				}else
				{
					// With no file, reads are skipped until a write raises _recordCnt again.
					_recordCnt=0;
					return;
				}
				
				// Integer division ignores a trailing odd line.
				_recordCnt=arr.Length/2;
				int c=0;
				string record=null;
				string content=null;
				for(;c<listCount && c < _recordCnt;c++)
				{
					if(c>=myOldCnt)
					{
						content=arr[(_recordCnt-c)*2-1];
						record=arr[(_recordCnt - c)*2 - 2];

						ChatMessage ct=null;
						try
						{
							ct=ParseMessageRecord(record);
						}catch(System.Exception)
						{
							// A bad header deletes the whole record file and stops; entries
							// already inserted stay in the list.
							File.Delete(recordPath);
							Debug.LogWarning("ReadPersonMessages: Record Parse Error");
							break;
						}
						ct.content=content;
						list.Insert(0,ct);
						_oldCnt++;
					}
				}
				
			}
		}

		public void WritePersonMessage(ChatMessage msg)
		{
			// Fields are joined by ':' and ParseMessageRecord reads them back by position. The
			// bool is written as "True" or "False", which bool.Parse accepts.
			string record=string.Empty;
			record+=msg.messageType;
			record+=":";
			record+=msg.channelType;
			record+=":";
			record+=msg.name;
			record+=":";
			record+=msg.time;
			record+=":";
			record+=msg.received;

			// The header and content become two lines, and WriteLine adds the final newline.
			record+="\n";
			record+=msg.content;

			WriteToFile(record);
		}

		void WriteToFile(string text)
		{
			// The size check runs before appending, so trimming happens on the first write after
			// the file passes 1 MiB.
			CheckRecordSize();
			StreamWriter writer=null;
			string filePath = RecordPath; 
			// Takes the directory as everything before the last "//".
			string dir=filePath.Substring(0,filePath.LastIndexOf("//"))+ "//";
			if(!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			
			writer=new StreamWriter(filePath,true);
			
			writer.WriteLine(text);
			// Keeps the entry count in step without re-reading the file.
			_recordCnt++;
			writer.Close();
		}

		ChatMessage ParseMessageRecord(string record)
		{
			// Any parse failure propagates to ReadPersonMessages, which deletes the file. Content
			// is left empty here and filled in by the caller.
			string[] fArr=record.Split(new char[]{':'});

			int messageType;
			int channelType;
			string name=null;
			long time;
			bool received;

			try
			{
			messageType=int.Parse(fArr[0]);
			channelType=int.Parse(fArr[1]);
			name=fArr[2];
			time=long.Parse(fArr[3]);
			received=bool.Parse(fArr[4]);
			}catch(Exception e)
			{
				throw e;
			}

			return new ChatMessage(messageType,channelType,name,string.Empty,time)
			{received=received,isRecord=true};
		}

		void CheckRecordSize()
		{
			string recordPath=RecordPath;
			if(File.Exists(recordPath))
			{
				FileInfo fileInfo=new FileInfo(recordPath);
				long size=fileInfo.Length;
				// The threshold is 1048576 bytes, i.e. 1 MiB.
				if(size>1048576)
				{
					CopyRecord();
				}
			}
		}

		void CopyRecord()
		{
			string recordPath=RecordPath;	

			StreamReader sr=null;
			StreamWriter sw=null;

			try
			{
				sr=new StreamReader(recordPath);
				// The temporary file path is the record path with "1" appended.
				sw=new StreamWriter(recordPath+1);
				int i=0;
				while(sr.ReadLine()!=null)
				{
					i++;
				}

				// Files of 2000 lines or fewer are left as they are.
				if(i<2000+1)
				{
						sr.Close();
						sw.Close();
					return;
				}

				int count=0;

				string line=null;
				sr.BaseStream.Seek(0,SeekOrigin.Begin);
				while((line=sr.ReadLine())!=null)
				{
					if(count+2000>=i)
					{
						sw.WriteLine(line);
					}
					count++;
				}

				sr.Close();
				sw.Close();
				// The original is deleted and the trimmed copy renamed into its place.
				File.Delete(recordPath);
				FileInfo file=new FileInfo(recordPath+1);
				file.MoveTo(recordPath);
			}catch(Exception e)
			{
				sr.Close();
				sw.Close();
				Debug.LogError("CopyRecord:"+e.Message);
			}
		}

		/// <summary>
		/// 获取当前频道类型
		/// </summary>
		/// <returns>The current channel type.</returns>
		public int GetCurrentChannelType()
		{
			int type;
			// Maps the view selection to a ChatMessage channel type; any tab not listed gives 0.
			switch(ChatView.Instance.currentChannel)
			{
			case ChatView.ChannelType.AllChannel:
				type = (int)ChatMessage.ChannelType.World;
				break;
			case ChatView.ChannelType.PersonChannel:
				type = (int)ChatMessage.ChannelType.Person;
				break;
			case ChatView.ChannelType.TeamChannel:
				type = (int)ChatMessage.ChannelType.Gang;
				break;
			default:
				type = 0;
				break;
			}
			return type;
		}
		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>The to string.</returns>
		/// <param name="bytes">Bytes.</param>
		public string ConvertToString(byte[] bytes)
		{
			string result = null;
			
			if (bytes != null)
			{
				// Null bytes give a null string.
				result = Encoding.UTF8.GetString(bytes);
			}
			
			return result;
		}
		
		/// <summary>
		/// Convert to a byte array
		/// </summary>
		/// <returns>The to bytes.</returns>
		/// <param name="str">String.</param>
		public byte[] ConvertToBytes(string str)
		{
			byte[] bytes=null;
			if(!string.IsNullOrEmpty(str))
			{
                // Null or empty input returns null; anything else is truncated by TempMethod
                // before encoding.
                str = TempMethod(str);

				bytes = new byte[str.Length];
				bytes = Encoding.UTF8.GetBytes(str);
			}
			return bytes;
		}
		
		/// <summary>
		/// Converts to GB bytes.
		/// </summary>
		/// <returns>The to GB bytes.</returns>
		/// <param name="str">String.</param>
		public byte[] ConvertToGBBytes(string str)
		{
			byte[] bytes=null;
			if(!string.IsNullOrEmpty(str))
			{
                str = TempMethod(str);
				bytes = new byte[str.Length];
				// The truncation is still measured in UTF-8 bytes, even though the output is
				// GB2312.
				bytes = Encoding.GetEncoding("GB2312").GetBytes(str);
			}
			return bytes;
		}

		private string TempMethod(string str)
		{
			// Cuts to 150 UTF-16 units, then drops characters from the end until the UTF-8 size is
			// at most 255 bytes. A trailing low surrogate is removed together with its pair. For
			// example, 150 three-byte CJK characters (450 bytes) shrink to 85 (255 bytes).
			if(str.Length>150)
			{
				str = str.Remove(150);
			}
			while(Encoding.UTF8.GetByteCount(str)>255)
			{
				int cut = (str.Length>1 && char.IsLowSurrogate(str[str.Length-1])) ? 2 : 1;
				str = str.Remove(str.Length-cut);
			}

			return str;
		}
		
		#region auxiliary method

		/// <summary>
		/// Raises the world channel event event.
		/// </summary>
		/// <param name="e">E.</param>
		public void FireWorldChannelEvent(List<ChatMessage> list)
		{
			ChatView view = ChatView.Instance;
			// The list handler fires only while the chat view is open, and always with the
			// caller's list.
			if (refreshChatListEventHandler != null && view.Opened())
			{
				refreshChatListEventHandler(list);
			}

            ChatUITable table = ChatUITable.Instance;
            if (table != null)
            {
                if (refreshChatTableEventHandler != null)
                {
                    // The table handler always receives _allMessages, whatever channel is
                    // selected.
                    refreshChatTableEventHandler(_allMessages);
                }
            }
		}

		/// <summary>
		/// If the list is over count,remove the head.
		/// </summary>
		/// <returns>The I ist.</returns>
		/// <param name="str">String.</param>
		public List<ChatMessage> FIFOList(List<ChatMessage> str,int listCount=200)
		{
			// Removes from the head until the count is within the cap, e.g. 201 items become 200
			// with the oldest dropped.
			while (str.Count>listCount)
			{
				str.RemoveAt(0);
			}
			return str;
		}
		
		/// <summary>
		/// Gets all message.
		/// </summary>
		/// <returns>The all message.</returns>
		public List<ChatMessage> GetAllMessage()
		{
			// Returns the live list, which later messages keep modifying.
			return _allMessages;
		}
		
		/// <summary>
		/// Checks the GMM sg.
		/// </summary>
		/// <returns>The GMM sg.</returns>
		/// <param name="msg">Message.</param>
		public GMMessage CheckGMMsg(ChatMessage msg)
		{
			GMMessage gmMsg=null;
			_msgType=MsgType.Normal;
			if (msg.content.StartsWith (GMSIGN))
			{
				// Mutates the caller's message, e.g. "/GM 0 100 0" becomes " 0 100 0".
				msg.content=msg.content.Substring (GMSIGN.Length);
				gmMsg = CreateGMMsg(msg);
				if(gmMsg!=null)
				{
					// Only "client_gm" runs locally; every other command is sent to the server.
					_msgType = gmMsg.cmd == "client_gm" ? MsgType.GMClient:MsgType.GMServer;
				}else{
					_msgType= MsgType.GMHelp;
					return null;
				}
			
			} 
			return gmMsg;
		}
		
		/// <summary>
		/// 聊天内GM指令
		/// </summary>
		private GMMessage CreateGMMsg(ChatMessage msg)
		{
			GMMessage gmMsg=new GMMessage();
			//help
			if(msg.content.Equals(GMHELP))
			{
				for(int i=0;i<_gmHelp.Count;i++)
				{
					OnClientMessage(_gmHelp[i]);
				}
				gmMsg=null;
			}else{
				char[] sep={' '};
				string[] param=msg.content.Split(sep,StringSplitOptions.RemoveEmptyEntries);
				// The first token indexes _gmCmd. A non-numeric token, an out-of-range index or
				// fewer than three tokens throws.
				int num=int.Parse(param[0].Trim ());
				gmMsg.cmd=_gmCmd[num];
				gmMsg.number1=int.Parse(param[1].Trim ());
				gmMsg.number2=int.Parse(param[2].Trim ());
				// The optional fourth token is the text passed to client GM operations.
				gmMsg.message=param.Length>3?param[3].Trim ():null;
				//sys
				if(param.Length>7)
				{
					msg.content=String.Empty;
					for(int i=3;i<param.Length;i++)
					{
						msg.content=msg.content+param[i]+" ";
					}
					msg.messageType=gmMsg.number1;
					msg.channelType=gmMsg.number2;
				}
			}
			return gmMsg;
		}

		/// <summary>
		/// Queues non-empty text. If the marquee is hidden, it shows the head; if it is showing and
		/// its tween has reached its end position, it advances.
		/// </summary>
		public void AddMsg(string content)
		{
			lock(SysList)
			{
				if(!string.IsNullOrEmpty(content))
				{
					SysList.Add(content);
				}
			}

			if(!SystemMessageView.Instance.SystemMsg.active)
			{
				SystemMessageView.Instance.ShowSystemMsg(SysList[0]);
			}else{
				if(SystemMessageView.Instance.moveTween.to.x==SystemMessageView.Instance.SystemLabel.transform.localPosition.x)
				{
					ShowNextMsg();
				}
			}
		}

		/// <summary>
		/// Drops the head, which is the message just shown, then shows the next one or hides the
		/// marquee when the queue is empty.
		/// </summary>
		public void ShowNextMsg()
		{
			lock(SysList)
			{
				if(SysList.Count>0)
				{
					SysList.RemoveAt(0);
				}
			}
			
			if(SysList.Count>0)
			{
				SystemMessageView.Instance.ShowSystemMsg(SysList[0]);
			}else{
				SystemMessageView.Instance.SystemMsg.SetActiveRecursively(false);
			}
		}

		public void ShowTrumpetMsg(ChatMessage msg)
		{
			Trumpet.Instance.ShowMsg(msg);
		}

		#endregion
		/// <summary>
		/// Handlers receive the manager's live lists rather than copies.
		/// </summary>
		public delegate void RefreshChatListHandler(List<ChatMessage> list);
		public delegate void RefreshChatTableHandler(List<ChatMessage> list);
	}
}
