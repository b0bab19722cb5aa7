// Stand-in for the protocol's missing value enums of map events, dungeons, sweeps and quests (the server
// writes these numbers; the client only compares them). Picked to agree with the numbers src already
// writes: event type 1 is a monster (it carries a gang id), 10 a player; quest status 1 can be accepted
// and 0 can be handed in.
namespace CProto
{
    /// <summary>MapEvent.m_wEventType.</summary>
    public enum EVENTTYPE
    {
        EVENTTYPE_MONSTER = 1,
        EVENTTYPE_ASSESSBIGEVENT = 8,
        EVENTTYPE_BIGEVENT = 9,
    }

    /// <summary>CMD_MAPEVENT_RESULTSC.m_bResult.</summary>
    public enum MapEventResultStatus
    {
        MER_SUCCESS = 0,
        MER_DEFEAT = 1,
        MER_MONSTERDROUTED = 2,
        MER_MONSTEROCCUPIED = 3,
    }

    /// <summary>Bits of MapEventUpdate.m_cType.</summary>
    public enum UpdateType
    {
        UT_MOVE = 0x01,
        UT_HP = 0x02,
        UT_RESURGENCE = 0x04,
        UT_GANG = 0x08,
    }

    /// <summary>CMD_MAPEVENT_RESULTSC.m_bResult of a conduct (escort) event.</summary>
    public enum CONDUCT_RESULT_STATE
    {
        RESULT_WIN = 0,
        RESULT_FAIL = 1,
        RESULT_MAX = 2,
    }

    /// <summary>m_bAction of CMD_WORLDMAP_AUTOBATTLECS/SC (sweep), as WorldmapModule.OnAutoBattle reads the reply:
    /// 0 started, 1 finished, 2 gains (polled without waiting), 3 monsters, 4 accelerated, 5 stopped.</summary>
    public enum BATTLESTAGETYPE
    {
        START = 0,
        FINISH = 1,
        QUERY_BOUTY = 2,
        QUERY_MONSTER = 3,
        ACCELERATE = 4,
        CANCEL = 5,
    }

    /// <summary>Gang-war state of the PVP map (WorldmapModule.CurrentPVPState).</summary>
    public enum ARMYGROUP_STATE
    {
        ENTER = 1,
        FIGHT_AFTER_NOTICE = 2,
    }

    /// <summary>m_bCoundownType of CMD_DUNGEON_REFRESHSC.</summary>
    public enum CountDownType
    {
        COUNT_DOWN_TYPE_START = 1,
        COUNT_DOWN_TYPE_END = 2,
        COUNT_DOWN_TYPE_REVIVE = 3,
    }

    /// <summary>SimpleQuestInfo.m_bQuestStatus as an NPC offers it (AcceptableList draws 0/1 green, 2/3 grey).</summary>
    public enum questTipNum
    {
        submitted = 0,
        noAccept = 1,
        canNotSubmit = 2,
        canSubmit = 3,
    }
}
