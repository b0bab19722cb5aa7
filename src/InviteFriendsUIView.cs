/*
 * Shows the player's own invite code, how many players they invited, and a row of reward cells.
 * Opening the panel subscribes RefreshUI to InviteCodeModule's event and requests the info. Each
 * event copies InviteGiftInfo and redraws the labels and cells; closing the panel unsubscribes.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.InviteCodeModule;
using CProto;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.SevenDaysGiftModule;
using Assets.Core;

public class InviteFriendsUIView : MonoBehaviour
{
    public static InviteFriendsUIView Instance;
    public UILabel InviteCode;
    public UILabel InviteCount;
    /// <summary>
    /// RefreshCells reads _info.Count and _info.Objt at each cell index, so both need at least
    /// Cells.Length entries.
    /// </summary>
    public InviteGiftCell[] Cells = new InviteGiftCell[4];

    private InviteCodeInfo _info;

    private int _invitedCount;

    public int InvitedCount
    {
        get {
            return _invitedCount;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    public void OnUIToggle(UIBlock ui)
    {
        if (ui.Opened)
        {
            InviteCodeModule.Instance.refreInviteCodeEvent += RefreshUI;
            InviteCodeModule.Instance.GetInviteInfo();
        }
        else 
        {
            InviteCodeModule.Instance.refreInviteCodeEvent -= RefreshUI;
        }
    }

    private void RefreshUI()
    {
        _info = InviteCodeModule.Instance.InviteGiftInfo;
        if (_info != null)
        {
            RefreshInfo();
            RefreshCells();
        }
    }

    void RefreshInfo()
    {
        InviteCode.text = string.Format(Localization.GetString("invitegift_mycode"), _info.InviteCode);
        InviteCount.text =string.Format(Localization.GetString("invitegift_invitecount"), _info.InviteCount);
    }

    void RefreshCells()
    {
        for (int i = 0; i < Cells.Length; i++)
        {
            // True once the invite count reaches the cell's threshold: 3 invites against a
            // threshold of 3 qualifies.
            bool iscan = _info.InviteCount >= _info.Count[i];

            Cells[i].ResetCell(i,_info.Objt[i], _info.Count[i],CanGetGift(i), iscan);
        }
    }

    /// <summary>
    /// Returns true when bit i of Flag is clear. With Flag 5 (binary 101), cells 0 and 2 get false
    /// and cell 1 gets true. The result is passed to the cell as isget.
    /// </summary>
    private bool CanGetGift(int i)
    {
        bool canGet = true;

        int flag = (_info.Flag >> i) & 1;
        if (flag == 1)
        {
            canGet = false;
        }

        return canGet;
    }


}
