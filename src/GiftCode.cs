/*
 * Gift-code entry panel. OnSubmitCode strips symbols and trims the input, then either sends a
 * nonempty code through GameSettingModule.SendGiftCode and clears the field, or shows the empty
 * notice. CloseGiftCode toggles both the GiftCode and Setting blocks. Update reselects the input
 * on a Return key-up unless a submit just happened.
 */
using UnityEngine;
using System;
using Assets.GameLogic;
using Assets.GameLogic.GameModules.GameSettingModule;
using Assets.Core;


public class GiftCode : MonoBehaviour
{
    public ChatUIInput inputCode;
    private bool mIgnoreNextEnter;

    void Start()
    {
    }

    public void OnUIToggle(UIBlock ui)
    {
    }

    public void CloseGiftCode()
    {
        MainUI.Instance.ToggleUIBlock("GiftCode");
        // The Setting block is toggled along with this one, so both change state together.
        MainUI.Instance.ToggleUIBlock("Setting");
    }

    private void CodeSuccess()
    {
        UIMsgCenter.Notify(Localization.GetString("setting_codesuccess"), false);
        CloseGiftCode();
    }
    public void OnSubmitCode()
    {
        var giftCode = NGUITools.StripSymbols(inputCode.text);
        // Trimming after stripping means a code made only of spaces counts as empty.
        giftCode = giftCode.Trim();
        if (!string.IsNullOrEmpty(giftCode))
        {
            GameSettingModule.Instance.SendGiftCode(giftCode);
            inputCode.text = string.Empty;
            inputCode.selected = false;
        }
        else
        {
            UIMsgCenter.Notify(Localization.GetString("chat_empty"), false);
        }
        
        // Set even for rejected input, so the Return release right after a submit does not refocus
        // the field.
        mIgnoreNextEnter = true;
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return))
        {
            if (!mIgnoreNextEnter && !inputCode.selected)
            {
                inputCode.selected = true;
            }
            mIgnoreNextEnter = false;
        }
    }
}
