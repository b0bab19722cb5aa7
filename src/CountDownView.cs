/*
 * Shows a countdown panel for the start, end or revive phase, and in the revive case offers a paid
 * quick revive. SetCountDownTime stores the duration, type and real-time start in static fields,
 * so it can run before any view exists. Update recomputes the remaining seconds each frame, and
 * OnUIToggle picks the caption sprite from the stored type when the block opens. Quick revive
 * sends a dungeon command paying with the revive item if the bag holds one, otherwise with gold.
 * When the saved revive hint is on, the gold payment is confirmed first through a message box
 * whose answer can switch the hint off.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.ItemBagModule;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using Assets.GameLogic.GameModules.CharacterModule;
using static Assets.GameLogic.GameDefines;
using CProto;

public class CountDownView : MonoBehaviour
{
    public UISprite spt_reason;
    public UILabel label_time;
    public GameObject funcQuickRevive;
    
    private static uint _dwTime;			// 倒计时秒数
    private static float _dwTimeStartLine;	// 用实时时间用作当前时间参照系
    private static uint _nType;			    // 本次倒计时类型 改为1--开始;2--结束;3--复活

    private GrayscaleEffect _grayEffect = null;
	/// <summary>
	/// Copy of the saved revive-prompt setting. It is read when a revive countdown opens and
	/// written back after the prompt is answered.
	/// </summary>
	private bool _reviveHint;

	/// <summary>
	/// Set in Start, so it refers to the most recently started view.
	/// </summary>
	public static CountDownView Instance = null;
	// 初始化
	void Start()
	{
        Instance = this;
	}

	// 实时的主循环
    void Update()
    {
        float realTime = Time.realtimeSinceStartup;
        // Remaining time is duration + start − now, in real seconds not affected by time scale.
        // Example: SetCountDownTime(10, …) at 100.0 s, read at 103.4 s, gives 6.6, which is passed
        // to Time2String as 6.
        float dwLeftTime = (float)(_dwTime + _dwTimeStartLine - Time.realtimeSinceStartup);
		// Once the time runs out the label is no longer written, so it keeps its last value.
		if (dwLeftTime > 0) {
			label_time.text = WelnoRio.Time2String((int)dwLeftTime);
		}
    }

    // 设置倒计时秒数和类型
    public static void SetCountDownTime(uint dwTime, uint nType)
    {
        // The fields are static, so this call affects whichever instance is shown next.
        _dwTime = dwTime;
        _dwTimeStartLine = Time.realtimeSinceStartup;
        _nType = nType;
    }

    // UIBlock事件响应（打开和关闭）
    void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            if (_nType == (uint)CountDownType.COUNT_DOWN_TYPE_START)
            {
                spt_reason.enabled = true;
                spt_reason.spriteName = "countdown_start";
                // The quick-revive control is shown only for the revive type.
                funcQuickRevive.SetActiveRecursively(false);
            }
            else if (_nType == (uint)CountDownType.COUNT_DOWN_TYPE_END)
            {
                spt_reason.enabled = true;
                spt_reason.spriteName = "countdown_end";
                funcQuickRevive.SetActiveRecursively(false);
            }
            else if (_nType == (uint)CountDownType.COUNT_DOWN_TYPE_REVIVE)
            {
                // The stored hint is re-read each time a revive countdown opens.
                _reviveHint = Module<GameSettingModule>.Instance.ReviveConsumeHint;
                spt_reason.enabled = true;
                spt_reason.spriteName = "countdown_revive";
                funcQuickRevive.SetActiveRecursively(true); 
            }
            else
            {
                // Any other type hides the caption sprite, and funcQuickRevive keeps its previous
                // state.
                spt_reason.enabled = false;
            }
        }
        else
        {
            if (_grayEffect != null) // 已开启置灰
            {
                Destroy(_grayEffect);
            }
        }
    }

    // 快速复活
    private void OnQuickRevive()
    {
        // The request is built up front. m_bCurr selects the payment: 0 for the item, 1 for gold.
        CMD_DUNGEON_QUICK_REVIVECS c = new CMD_DUNGEON_QUICK_REVIVECS();
        c.Cmd = (ushort)tagGameServerCmd.CMD_GAME_DUNGEON;
        c.m_dwMapID = Module<WorldmapModule>.Instance.CurrentMap.Id;

        // check item
        int itemID = CSConfig.reviveItemID;
        // Owning the item takes priority; the price and gold are checked only when it is missing.
        ItemObj itemObj = Module<ItemBag>.Instance.GetItemByID(itemID);
        if (itemObj != null)
        {
            c.m_bCurr = 0; // 道具
            GameOnlineManager.MainConnection.SendMsg(c);
        }
        else
        {
            ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)itemID);

            // With the hint on, the player confirms the gold price in a YES/NO box with a
            // checkbox, answered in OnReviveByCrystal. With the hint off, gold is compared to the
            // item's buy price and spent without asking.
            if (_reviveHint)
            {
                UIMsgCenter.MsgBox(string.Format(Localization.instance.Get("dungeon_revive_lack_item"), itemData.name, itemData.buyPrice), UIMsgBox.ButtonType.YESNO_CHECK, OnReviveByCrystal);
            }
            else
            {
                Player me = Module<CharacterManager>.Instance.MasterPlayer();
                int myCrystal = (int)me.GetAttribute(CONSTANT.LIFEATT_GOLD);
                if (myCrystal >= itemData.buyPrice)
                {
                    c.m_bCurr = 1; // 金币
                    GameOnlineManager.MainConnection.SendMsg(c);
                }
                else
                {
                    UIMsgCenter.Warning(string.Format(Localization.GetString("dungeon_revive_lack_money"), itemData.name));
                }
            }
        }
    }

    /// <summary>
    /// Answers the gold-price prompt. On YES, gold is compared to the price again at answer time,
    /// and ticking the checkbox turns the prompt off. Any other answer keeps the prompt on. The
    /// result is saved to GameSettingModule in both cases.
    /// </summary>
    private void OnReviveByCrystal(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            Player me = Module<CharacterManager>.Instance.MasterPlayer();
            int myCrystal = (int)me.GetAttribute(CONSTANT.LIFEATT_GOLD);
            ItemData itemData = Module<PackObjManager>.Instance.GetItemData((short)CSConfig.reviveItemID);
            if (myCrystal >= itemData.buyPrice)
            {
                CMD_DUNGEON_QUICK_REVIVECS c = new CMD_DUNGEON_QUICK_REVIVECS();
                c.Cmd = (ushort)tagGameServerCmd.CMD_GAME_DUNGEON;
                c.m_dwMapID = Module<WorldmapModule>.Instance.CurrentMap.Id;
                c.m_bCurr = 1;
                GameOnlineManager.MainConnection.SendMsg(c);
            }
            else
            {
                UIMsgCenter.Warning(string.Format(Localization.GetString("dungeon_revive_lack_money"), itemData.name));
            }

            _reviveHint = !result.Checked;
        }
        else
        {
            _reviveHint = true;
        }

        Module<GameSettingModule>.Instance.ReviveConsumeHint = _reviveHint;
    }

    /// <summary>
    /// Uses the dungeon's last camera when DungeonModule exists, otherwise the main camera.
    /// </summary>
    private Camera SceneCamera
    {
        get
        {
            DungeonModule module = Module<DungeonModule>.Instance;
            return module != null ? module.LastCamera : Camera.main;
        }
    }

}
