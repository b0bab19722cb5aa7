/*
 * Runs the world boss HUD: each CMD_DUNGEON_WORLDBOSS_INFOSC message replaces the stored info,
 * rebuilds the damage ranking list and redraws the local player's row. The message subscription
 * lasts from Start to OnDestroy. Opening the block sets the activity icon, and PopSettleInfo hands
 * the final result to the kill-ranking screen.
 */
using UnityEngine;
using CProto;
using Assets.Core;
using Assets.Core.Network;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.MessageModule;

public class PVPWorldBossUIView : MonoBehaviour
{
    public HurtRankingList List;
    public UIAnchor leftAnchor;
    public UIAnchor rightAnchor;

    public UILabel SelfNameLabel;
    public UILabel SelfRankLabel;
    public UILabel SelfDamageLabel;
    public UILabel SelfRatioLabel;

    public UISprite Icon;

    private CMD_DUNGEON_WORLDBOSS_INFOSC _info;

    /// <summary>
    /// The settlement is always stored on KillBossRankUIView, so a null clears it. The screen is
    /// queued only for a non-null result.
    /// </summary>
    public static void PopSettleInfo(WorldBossDungeonRefresh info)
    {
        KillBossRankUIView.SettleInfo = info;

        if(info != null)
        {
            NotifyInfo notifyInfo = new NotifyInfo();
            notifyInfo.notifyString = "KillBossRankUI";
            notifyInfo.type = NotifyType._showUI;

            Module<MessageModule>.Instance.MessageMgr.addNotifyString(notifyInfo);
        }
    }

    void Start()
    {
        leftAnchor.uiCamera = UICamera.currentCamera;
        rightAnchor.uiCamera = UICamera.currentCamera;

		GameOnlineManager.MainConnection.RegisterMsg((int)Command.CMD_DUNGEON_WORLDBOSS_INFOSC, OnWorldBossInfo);
    }
	
	void OnDestroy()
	{
        if (GameOnlineManager.MainConnection != null)
        {
            GameOnlineManager.MainConnection.UnregisterMsg((int)Command.CMD_DUNGEON_WORLDBOSS_INFOSC, OnWorldBossInfo);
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


    /// <summary>
    /// Both refreshes read _info, so the message must be decoded before they run.
    /// </summary>
    void OnWorldBossInfo(ref byte[] data, int msgLen)
    {
        _info = new CMD_DUNGEON_WORLDBOSS_INFOSC();
        _info.Decode(ref data, 0, msgLen);
        
		RefreshList();
		ResetSelf();
    }

    void OnNaviBoss()
    {
        DungeonModule dungeonMgr = Module<DungeonModule>.Instance;
        if (dungeonMgr != null)
        {
            var je = dungeonMgr.State.GetLinkEventByType(LinkEvent.LINKEVENT_MAJORBOSS);
            if (je != null)
            {
                dungeonMgr.State.ExecuteEvent(je);
            }
        }
    }
	
	private void RefreshList()
	{
		List.InitialList(_info.m_players, _info.m_wMyRank, _info.m_dwMyDamage, _info.m_wMyRatio);
	}
	
	private void ResetSelf()
	{
		var mgr = Module<CharacterManager>.Instance;
		var masterPlayer = mgr.MasterPlayer();
		string name = masterPlayer.name;
		int damage = (int)_info.m_dwMyDamage;
		ushort ratio = _info.m_wMyRatio;
		int rank = _info.m_wMyRank;
		
		SelfNameLabel.text = name;
        SelfRankLabel.text = rank.ToString();
        
		
		// Damage above 10000 is shown in units of ten thousand with one truncated decimal: 123456
		// becomes 123, then 12.3, followed by the localized unit. Exactly 10000 prints as 10000.
		if (damage > 10000)
        {
            int hurt = damage / 1000;
            float i = (float)hurt / 10;
			
            SelfDamageLabel.text = i.ToString() + Localization.GetString("pvpwb_tenthousand");
        }
        else
        {
            SelfDamageLabel.text = damage.ToString();
        }
        // The ratio arrives in hundredths of a percent, so 1234 displays as 12.34%.
        float r = ratio / 100.0f;
        SelfRatioLabel.text = r.ToString() + "%";
		
        // set color
        SelfNameLabel.color = Color.red;
        SelfDamageLabel.color = Color.red;
        SelfRatioLabel.color = Color.red;
	}
}
