// Stand-in for the game's servers: the GM commands a chat line sends (ChatManager.SendGMMessage, CMD_GMCS): each is
// carried out on the sending role and the change is sent as the other answers send it (attributes, bag, quests, warp,
// notices). add_golden changes nothing: crystals come from recharge and gift codes alone.
using System.Linq;
using System.Text.Json;
using CProto;

namespace StandInServer
{
    public static partial class Handlers
    {
        static partial void RegisterGm(Server s)
        {
            s.MainHandlers[IDDefine.CMD_GMCS_ID] = OnGm;
        }

        /// <summary>The role attribute each "add_…" command raises by its first number.</summary>
        static readonly System.Collections.Generic.Dictionary<string, int> GmAttrs = new System.Collections.Generic.Dictionary<string, int>
        {
            { "add_copper", World.AttrCopper }, { "add_power", World.AttrSp }, { "add_merit", World.AttrContribution },
            { "add_soulf", (int)CONSTANT.LIFEATT_SOULFORCE }, { "add_soulc", (int)CONSTANT.LIFEATT_SOULCOIN },
            { "add_clover", (int)CONSTANT.LIFEATT_CLOVER }, { "add_buddytoken", (int)CONSTANT.LIFEATT_BUDDYTOKEN },
        };

        static void OnGm(Session s, byte[] msg, int len)
        {
            var cs = new CMD_GMCS();
            cs.Decode(ref msg, 0, len);
            Role role = s.Role;
            if (role == null) return;
            string cmd = Text(cs.m_szCmd);
            uint n1 = (uint)cs.m_dwPara1, n2 = (uint)cs.m_dwPara2;
            JsonElement quest;
            bool isQuest = QuestRows().TryGetValue(cs.m_dwPara1, out quest);
            int attr;
            if (GmAttrs.TryGetValue(cmd, out attr))
            {
                role.Attr[attr] += n1;
                SendAttributes(s, attr);
            }
            else if (cmd == "add_exp")
            {
                role.AddExp(n1);
                SendAttributes(s, World.AttrExp, World.AttrLevel);
            }
            else if (cmd == "add_item")
            {
                var slots = s.World.Place(role.Bag, role.BagSize, (int)n1, (int)System.Math.Max(1, n2));
                if (slots != null) PushBag(s, slots);
            }
            else if (cmd == "add_quest" && isQuest)
            {
                role.Quests[n1] = 0;
                s.Send(14507, new CMD_PUSH_QUESTSC { m_SimpleQuestInfo = InfoOf(role, quest, Reached(role, quest) ? (byte)0 : (byte)2) });
                SendQuestMarks(s);
            }
            else if (cmd == "del_quest")
            {
                role.Quests.Remove(n1);
                SendQuestMarks(s);
            }
            else if (cmd == "add_quest_submit" && isQuest)
            {
                role.Quests.Remove(n1);
                role.SubmittedQuests.Add(n1);
                s.Send(14505, new CMD_SUBMIT_QUESTSC { m_dwQuestID = n1, m_errorMessage = new byte[0] });
                SendQuestMarks(s);
            }
            else if (cmd == "clear_quest")
            {
                role.Quests.Clear();
                role.SubmittedQuests.Clear();
                role.BoardQuests.Clear();
                SendQuestMarks(s);
            }
            else if (cmd == "clear_elite")
                role.BeatenEvents.RemoveWhere(e => IsElite(e / 100));
            else if (cmd == "warp")
                Request(s, Ids.WorldMapWarp, new CMD_WORLDMAP_WARPCS { m_dwMapID = n1, m_dwNodeID = n2 });
            else if (cmd == "sys_message")
            {
                // a notice of DisplayerMessageData row n1 for the role; one of control 1 the device drops itself once read
                // (MessageModule.DelRightMessage), so it is sent once and not kept for the next entering
                var notice = new Notice { Id = role.Messages.Select(m => m.Id).DefaultIfEmpty(0).Max() + 1, Type = (short)n1, Text = "" };
                if (World.Field(World.TableRows("DisplayerMessageData")[(int)n1], "control") != 1) role.Messages.Add(notice);
                s.Send(CProto.Protocol.CMD_MESSAGE_SYNSC, new CMD_MESSAGE_SYNSC
                {
                    m_MessageList = new[] { new MessageInfo { m_dwID = notice.Id, m_sType = notice.Type, m_szContent = new byte[0] } }, m_MessageList_arraylen = 1,
                });
            }
        }

        /// <summary>Runs a request of the main port as if the role's client had sent it.</summary>
        static void Request(Session s, ushort cmd, ProtocolHead request)
        {
            var buffer = new byte[65535];
            int size = buffer.Length;
            request.Cmd = cmd;
            request.Encode(ref buffer, ref size, 0);
            s.Server.MainHandlers[cmd](s, buffer, size);
        }
    }
}
