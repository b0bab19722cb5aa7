/*
 * Interactive unit for an NPC. Interacting marks it as the current NPC and sends a trigger request
 * with its unit ID before the base interaction runs. Its bar icon follows the NPC's quest state.
 * NpcFunctions holds per-NPC function entries set in the inspector.
 */
using System;
using UnityEngine;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.QuestModule;
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;
using CProto;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.TeachingModule;


public class InteractiveNPC : InteractiveUnit
{
    [Serializable]
    public class NPCFunction
    {
        public string FunctionName;
        public string UIName;
        public PromptType prompt;
        public int enableLevel;
    }

    public NPCFunction[] NpcFunctions;
    public static InteractiveNPC CurrentNPC = null;


    public override void Interactive()
    {
        // CurrentNPC is static, so only the most recently used NPC is kept.
        CurrentNPC = this;
        triggerNPC();

        base.Interactive();
    }

    public void triggerNPC()
    {
        CMD_TRIGGER_NPCCS msg = new CMD_TRIGGER_NPCCS();

        msg.Cmd = (ushort)CMDID.CMD_TRIGGER_NPCCS;

        msg.m_dwObjectID = (uint)UnitID;

        GameOnlineManager.MainConnection.SendMsg(msg);

        UIMsgCenter.WaitForNetMsg((ushort)CMDID.CMD_TRIGGER_NPCCS, 2f, 60);
    }

    void Start()
    {
        Init();
        // Init runs first; the quest state is then looked up by unit ID and shown on the bar.
        _HouseState tmpState = Module<QuestModule>.Instance.questInquiry.getQuestStateByHouse(UnitID);
        updateQuestState(tmpState);
    }

    public void updateQuestState(_HouseState state)
    {
        if (Bar == null)
        {
            return;
        }

        // None, acceptable and unsubmitable each get a fixed icon; any other state falls back to
        // the unit's HUDIcon.
        if (state == _HouseState._none)
        {
            Bar.SetIcon("question");
        }
        else if (state == _HouseState._acceptable)
        {
            Bar.SetIcon("acceptmark");
        }
        else  if(state == _HouseState._unsubmitable)
        {
            Bar.SetIcon("greyquestion");
        }
        else
        {
            Bar.SetIcon(this.HUDIcon);

        }
    }

}
