/*
 * Runs the lord boss HUD: it receives a countdown from CMD_DUNGEON_LORDBOSS_INFOSC and stores it
 * as an end time. Update turns that end time into a label once per second and shows the seek-help
 * button only to the dungeon owner. PopSettleInfo reports the outcome after the fight, OnNaviBoss
 * runs the dungeon's major boss link event, and OnSeekHelp sends a relation invitation with an
 * on-screen notice.
 */
using CProto;
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.Core.Network;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.MessageModule;

public class PVPLordBossUIView : MonoBehaviour
{
    public UISprite Icon;
    public UILabel TimeLabel;

    public GameObject SeekHelpBtn;
    private float _lastUpdateTime;
    private float _countdownTime;

    /// <summary>
    /// A kill queues a notify that shows "KillLordBossUI". A failure shows the localized failure
    /// text both as a notice and as a system message.
    /// </summary>
    public static void PopSettleInfo(bool killed)
    {
        if (killed)
        {
            NotifyInfo info = new NotifyInfo();
            info.notifyString = "KillLordBossUI";
            info.type = NotifyType._showUI;

            Module<MessageModule>.Instance.MessageMgr.addNotifyString(info);
        }
        else
        {
            // msg
            string msg = Localization.GetString("pvplb_kill_fail");
            UIMsgCenter.Notify(msg, false);
            UIMsgCenter.SystemNotify(msg, false);
        }
    }

    void Start()
    {
        GameOnlineManager.MainConnection.RegisterMsg((int)Command.CMD_DUNGEON_LORDBOSS_INFOSC, OnLordBossInfo);
    }

    void OnDestroy()
    {
        if (GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)Command.CMD_DUNGEON_LORDBOSS_INFOSC, OnLordBossInfo);
        }
    }

    void Update()
    {
        // refresh count down
        float now = Time.realtimeSinceStartup;
        // Throttles the whole update to once per second. Since _lastUpdateTime starts at 0, the
        // first frame already passes the check.
        if (now - _lastUpdateTime < 1f)
        {
            return;
        }

        _lastUpdateTime = now;

        // The label is visible only while time remains. For example, a 300-second countdown shows
        // 300 down to 1 and then hides the label instead of showing zero.
        float timeDown = _countdownTime - Time.realtimeSinceStartup;
        if (timeDown > 0)
        {
            if (!TimeLabel.enabled)
            {
                TimeLabel.enabled = true;
            }

            TimeLabel.text = WelnoRio.Time2String((int)timeDown);
        }
        else
        {
            if (TimeLabel.enabled)
            {
                TimeLabel.enabled = false;
            }
        }

        // refresh player
        DungeonModule dungeonMgr = Module<DungeonModule>.Instance;
        if (dungeonMgr != null)
        {
            var owner = dungeonMgr.DungeonOwner;
            var masterPlayer = Module<CharacterManager>.Instance.MasterPlayer();
            // The seek-help button is shown only when the local player's role database id equals
            // the dungeon owner. It is toggled only on a change, so it is not re-activated every
            // second.
            if (masterPlayer != null && masterPlayer.GetRoleDBID() == owner)
            {
                if (!SeekHelpBtn.active)
                {
                    SeekHelpBtn.SetActiveRecursively(true);
                }
            }
            else
            {
                if (SeekHelpBtn.active)
                {
                    SeekHelpBtn.SetActiveRecursively(false);
                }
            }
        }

    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            // set icon
            InitialIcon();
        }
    }

    private void InitialIcon()
    {
        int actId = Module<ActivityManager>.Instance.GetActivityId();
        STActivityInfo info = Module<ActivityManager>.Instance.LookupActInfo(actId);
        if (info != null)
        {
            Icon.spriteName = info.strIcon;
        }
    }

    void OnNaviBoss()
    {
        DungeonModule dungeonMgr = Module<DungeonModule>.Instance;
        if (dungeonMgr != null)
        {
            // Does nothing if the dungeon has no major boss link event.
            var je = dungeonMgr.State.GetLinkEventByType(LinkEvent.LINKEVENT_MAJORBOSS);
            if (je != null)
            {
                dungeonMgr.State.ExecuteEvent(je);
            }
        }
    }

    void OnSeekHelp()
    {
        string sendText = Localization.GetString("relationship_invitation_send_notify");

        // is exist
        if (UIMsgCenter.IsTextInBubble(sendText))
        {
            return;
        }

        // msg
        UIMsgCenter.Notify(sendText, false);

        // send help
        CProto.CMD_RELATION_INVITATIONCS mSend = new CMD_RELATION_INVITATIONCS();
        mSend.Cmd = (int)Command.CMD_RELATION_INVITATIONCS;
        // Invitation type 0 is sent on the main connection after the local notice is shown.
        mSend.m_bType = 0;
        GameOnlineManager.MainConnection.SendMsg(mSend);
    }
	
	private void OnLordBossInfo(ref byte[] data, int msgLen)
	{
		CProto.CMD_DUNGEON_LORDBOSS_INFOSC info = new CProto.CMD_DUNGEON_LORDBOSS_INFOSC();
        info.Decode(ref data, 0, msgLen);	
		
		// Converts the server's remaining seconds into an end time on the realtimeSinceStartup
		// clock, which Update then counts down.
		_countdownTime =  Time.realtimeSinceStartup + info.m_dwCountdown;
	}

}
