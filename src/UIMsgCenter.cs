/*
 * A static front for a scene singleton: Awake registers Instance and OnDestroy clears it. Entry
 * points that use this component check Instance first and do nothing or return a fixed value when
 * it is missing. Text, system and sprite notifications are either shown at once, through
 * BubbleText or the chat manager, or queued as NotifyInfo in the message module; the queued path
 * does not need Instance. Dialogs and modal waiting states are forwarded to MessageBox and
 * ModalState. The Lack helpers open localized prompts whose YES result leads to welfare, recharge
 * or buying strength.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.Core;
using Assets.GameLogic.GameModules.MessageModule;
using Assets.GameLogic.GameModules.BenefitModule;
using Assets.GameLogic.GameModules.ChatModule;

public class UIMsgCenter : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake and cleared on destroy, so static calls made between scenes
    /// fall into their no-Instance branches.
    /// </summary>
    public static UIMsgCenter Instance;
    public HUDText BubbleText;
    public UIMsgBox MessageBox;
    public UIModalState ModalState;
    public Color WarningColor;
    public Color NotifyColor;

    public UIFont TextFont;
    public Vector2 TextSize;

    private void Awake()
    {
        Instance = this;
    }
        
    private void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Always shown at once in the warning color; without an Instance the message is dropped, not
    /// queued.
    /// </summary>
    public static void Warning(string msg)
    {
        if (Instance)
        {
            Instance.BubbleText.AddLabel(msg, Instance.TextFont, Instance.TextSize, Instance.WarningColor);
        }
    }

    /// <summary>
    /// By default the text is queued in the message module instead of being shown at once.
    /// </summary>
    public static void Notify(string msg, bool showIntime = false)
    {
        if (showIntime)
        {
            if (Instance)
            {
                Instance.BubbleText.AddLabel(msg, Instance.TextFont, Instance.TextSize, Instance.NotifyColor);
            }
        }
        else
        {
            NotifyInfo info = new NotifyInfo();
            info.notifyString = msg;
            info.type = NotifyType._string;
            Module<MessageModule>.Instance.MessageMgr.addNotifyString(info);
        }
    }

    /// <summary>
    /// The immediate path goes to the chat manager with the given name and channel, but it still
    /// needs an Instance.
    /// </summary>
    public static void SystemNotify(string msg, bool showIntime = false, string name = null, int channel = 0)
    {
        if (showIntime)
        {
            if (Instance)
            {
                Module<ChatManager>.Instance.OnClientMessage(msg, name, channel);
            }
        }
        else
        {
            NotifyInfo info = new NotifyInfo();
            info.notifyString = msg;
            info.type = NotifyType._system;
            Module<MessageModule>.Instance.MessageMgr.addNotifyString(info);
        }
    }

    public static void SpriteNotify(string spriteName, bool showIntime = false)
    {
        if (showIntime)
        {
            if (Instance)
            {
                Instance.BubbleText.AddSprite(spriteName);
            }
        }
        else
        {
            NotifyInfo info = new NotifyInfo();
            info.type = NotifyType._sprite;
            info.notifyString = spriteName;
            Module<MessageModule>.Instance.MessageMgr.addNotifyString(info);
        }
    }

    public static bool IsTextInBubble(string msg)
    {
        if (Instance)
        {
            // True if the text is either on screen or still waiting in the bubble queue.
            return Instance.BubbleText.CheckShowingText(msg) || Instance.BubbleText.CheckWaitingText(msg);
        }
        return false;
    }

    public static bool IsNotifyVisible()
    {
        if (Instance)
        {
            return Instance.BubbleText.isVisible;
        }
        return false;
    }

    //eventReceiver是OnMsgBoxResult(Result)的实例
    public static void MsgBox(string msg, UIMsgBox.ButtonType buttonType, GameObject eventReceiver, object customData = null, string yesLabel = null, string noLabel = null, string checkLabel = null)
    {
        // The receiver GameObject gets the result through the OnMsgBoxResult message.
        if (Instance)
        {
            Instance.MessageBox.Show(msg, buttonType, eventReceiver, customData, yesLabel, noLabel, checkLabel);
        }
    }

    //因为GameObject的原因，譬如在actor的controller上不能通过GameObject回调函数，需要委托实现
    public static void MsgBox(string msg, UIMsgBox.ButtonType buttonType, UIMsgBox.OnMsgBoxResult eventReceiver = null, object customData = null, string yesLabel = null, string noLabel = null, string checkLabel = null)
    {
        // A call with only msg and buttonType binds to this overload, since the GameObject
        // overload has no default receiver; a null delegate shows the box but reports no result.
        if (Instance)
        {
            Instance.MessageBox.Show(msg, buttonType, eventReceiver, customData, yesLabel, noLabel, checkLabel);
        }
    }

    public static void ShowModuleState(float delay = 2, float timeOut = 0)
    {
        if (Instance)
        {
            // With the defaults, the state appears after a 2 second delay, and a timeout of 0 is
            // passed through unchanged.
            Instance.ModalState.ShowState(delay, timeOut);
        }
    }

    //waiting for net result
    public static void WaitForNetMsg(ushort cmdID, float delay = 2, float timeOut = 60)
    {
        if (Instance)
        {
            Instance.ModalState.WaitForNetMsg(cmdID, delay, timeOut);
        }
    }

    public static void CancelWaitForNetMsg(ushort cmdID)
    {
        if (Instance)
        {
            Instance.ModalState.CancelWaitForNetMsg(cmdID);
        }
    }

    public static bool IsWaitForNetMsg(ushort cmdID)
    {
        if (Instance)
        {
            return Instance.ModalState.IsWaitForNetMsg(cmdID);
        }
        // Without an Instance this reports true, as if the command were still awaited.
        return true;
    }

    public static bool IsWaitAnyNetMsg()
    {
        // Asks about command ID 0 and negates the answer; without an Instance this gives false.
        return !IsWaitForNetMsg(0);
    }

    public static void HideModuleState()
    {
        if (Instance)
        {
            Instance.ModalState.HideState();
        }
    }

	
	public static void ShowLackGold()
	{
		BenefitModule benefitModule = Module<BenefitModule>.Instance;
		// The two-button offer appears only when the welfare feature is open; otherwise there is
		// just a warning bubble.
		if(benefitModule != null && benefitModule.CheckWelfareOpen())
		{
			UIMsgCenter.MsgBox(Localization.GetString("generic_lack_gold"), UIMsgBox.ButtonType.YESNO, 
			                   OnLackGold, null, Localization.GetString("generic_button_welfare_gold"), null, null);
		}
		else
		{
			UIMsgCenter.Warning(Localization.GetString("generic_lack_gold_confirm"));
		}
	}
	
    private static void OnLackGold(UIMsgBox.Result result)
    {
        // Only YES acts, so NO and CLOSE dismiss the prompt with no effect.
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            BenefitModule benefitModule = Module<BenefitModule>.Instance;
			if(benefitModule != null)
				benefitModule.OpenWelfareBox();
        }
    }

	public static void ShowLackCrystal()
	{
		UIMsgCenter.MsgBox(Localization.GetString("generic_lack_crystal"), UIMsgBox.ButtonType.YESNO, 
			OnLackCrystal, null, Localization.GetString("generic_button_charge"), null, null);
	}
	
    private static void OnLackCrystal(UIMsgBox.Result result)
    {
        if (result.ResultID == UIMsgBox.ResultID.YES)
        {
            // YES opens the recharge block; this goes through MainUI.Instance, not through this
            // component.
            MainUI.Instance.ShowUIBlock("Recharge", true);
        }
    }

    public static void ShowLackStrengthPower()
    {
        UIMsgCenter.MsgBox(Localization.GetString("autobattle_hintstrength"), UIMsgBox.ButtonType.YESNO, 
            EnsureSP, null, null, null, null);
    }

    private static void EnsureSP(UIMsgBox.Result result)
    {
        if (result.ResultID== UIMsgBox.ResultID.YES)
        {
            // YES asks the master info view to add strength.
            MasterInfoView.Instance.AddSP();
        }
    }
    
}
