/*
 * Shows one army group as a row of the group list. ResetItem fills the labels from an
 * ArmyGroupInfo and enables the join button only for a player with no group when the group has
 * fewer than 30 members. SetSign turns flag and colour IDs into sprites and a tint. Clicking
 * another group's row opens a relationship tip whose option asks for the leader's player info, and
 * marks the row as highlighted through ArmyGroupUIView.Instance. ApplyAG sends a join request for
 * Info and then greys out the button.
 */
#region Using
using Assets.Core;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.ArmyGroupModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.RelationshipModule;
using CProto;
using UnityEngine;
#endregion

public class ArmyGroupItem : MonoBehaviour
{
    public UILabel NameLabel;

    public UILabel LeaderLabel;

    public UILabel RankLabel;

    public UILabel LevelLabel;

    public UILabel MemberLabel;

    public UILabel OccupyLabel;

    public UISprite Sign;

    public UISprite BG;

    private bool _inAG;

    public UIDisableButton disBtn;

    public UISlicedSprite HLBg;

    /// <summary>
    /// The group this row shows, set by ResetItem. ApplyAG, OnClick and OnFunction4 all read it, so
    /// ResetItem must run before them.
    /// </summary>
    public ArmyGroupInfo Info;

    private void Start()
    {
        // Rows start without highlight. The view's HLAG turns it on for the selected row only.
        HLBg.enabled = false;
    }

    private void Update()
    {
    }

    private void ApplyAG()
    {
        // The group ID is narrowed to uint for the request. Disabling the button right after keeps
        // this row from sending again until ResetItem re-enables it.
        Module<ArmyGroupManager>.Instance.SendJoinRequest((uint)Info.ID);
        disBtn.EnableButton(false, null);
    }

    public void ResetItem(ArmyGroupInfo data, bool inAG)
    {
        // The highlight is cleared because ArmyGroupUIList reuses child rows, so this row may
        // still be the one highlighted from an earlier fill.
        HLBg.enabled = false;
        Info = data;
        NameLabel.text = data.AGName;
        LeaderLabel.text = data.LeaderName;
        RankLabel.text = data.AGRank.ToString();
        RoleBaseParam roleBaseParam = Module<CharacterManager>.Instance.GetPlayerData((short)data.ID);
        LevelLabel.text = data.AGLevel.ToString();
        int count = data.memberList.Count;
        // The member count is shown against a fixed 30, the same limit the join button uses below.
        // For example, 12 members reads "12/30".
        MemberLabel.text = count.ToString() + "/30";
        OccupyLabel.text = data.MapCount.ToString();
        // Joining is offered only to a player without a group and only while the group has room.
        // inAG true, or a count of 30 or more, disables the button.
        if (inAG)
        {
            disBtn.EnableButton(false, null);
        }
        else
        {
            if (count < 30)
            {
                disBtn.EnableButton(true, null);
            }
            else
            {
                disBtn.EnableButton(false, null);
            }
        }
        SetSign(data.FlagID, data.ColorID);
    }

    private void OnClick()
    {
        Player pPlayer = Module<CharacterManager>.Instance.MasterPlayer();
        // The gang attribute holds the player's group ID. 0 means no group, which is how
        // ArmyGroupUIList reads it too.
        int agID = (int) pPlayer.GetAttribute(CONSTANT.LIFEATT_GANG_ID);
        // A click on the player's own group row does nothing. The tip and highlight are only for
        // other groups.
        if (Info != null && Info.ID != agID)
        {
            string titles = Localization.GetString("armygroup_position_7");
            string functionName = "OnFunction4";
            // Only the first option slot is filled, with a title and the name OnFunction4, which
            // matches the handler below on this object. All other slots are null.
            UIRelationshipTip.Instance.Show(gameObject, titles, functionName, null, null, null, null, null, null, null, null, null, null, null, null);
            HLItem();
        }
    }

    private void OnFunction4()
    {
        // The leader is looked up by name, and the group view's object name is passed along with
        // the request.
        Module<RelationshipManager>.Instance.RequestPlayerInfos(Info.LeaderName, ArmyGroupUIView.Instance.gameObject.name);
    }

    private void HLItem()
    {
        // The view stores this row as current before HLAG runs, so HLAG can turn off the previous
        // row and light this one.
        if (ArmyGroupUIView.Instance != null)
        {
            ArmyGroupUIView.Instance.CurrentAGItem = this;
            ArmyGroupUIView.Instance.HLAG();
        }
    }

    public void SetSign(int sign, int colorIndex)
    {
        // Flag IDs 1 to 9 each pick a matching icon and background sprite. Any other ID leaves
        // both sprites unchanged, so a reused row keeps its old flag.
        switch (sign)
        {
        case 1:
            Sign.spriteName = "Sign_1";
            BG.spriteName = "Sign_1_bg";
            break;
        case 2:
            Sign.spriteName = "Sign_2";
            BG.spriteName = "Sign_2_bg";
            break;
        case 3:
            Sign.spriteName = "Sign_3";
            BG.spriteName = "Sign_3_bg";
            break;
        case 4:
            Sign.spriteName = "Sign_4";
            BG.spriteName = "Sign_4_bg";
            break;
        case 5:
            Sign.spriteName = "Sign_5";
            BG.spriteName = "Sign_5_bg";
            break;
        case 6:
            Sign.spriteName = "Sign_6";
            BG.spriteName = "Sign_6_bg";
            break;
        case 7:
            Sign.spriteName = "Sign_7";
            BG.spriteName = "Sign_7_bg";
            break;
        case 8:
            Sign.spriteName = "Sign_8";
            BG.spriteName = "Sign_8_bg";
            break;
        case 9:
            Sign.spriteName = "Sign_9";
            BG.spriteName = "Sign_9_bg";
            break;
        }
        // Colour IDs 1 to 9 tint only the background. ColorSelect.Reset uses the same nine values,
        // so the two must stay in step. Other IDs leave the tint as it was.
        switch (colorIndex)
        {
        case 1:
            BG.color = new Color(0.79607844f, 0.25882354f, 0.09411765f);
            break;
        case 2:
            BG.color = new Color(0.85490197f, 0.827451f, 0.07450981f);
            break;
        case 3:
            BG.color = new Color(0.52156866f, 0.8f, 0.14901961f);
            break;
        case 4:
            BG.color = new Color(0.11764706f, 0.8352941f, 0.827451f);
            break;
        case 5:
            BG.color = new Color(0.19215687f, 0.52156866f, 0.8980392f);
            break;
        case 6:
            BG.color = new Color(0.6313726f, 0.2509804f, 0.9490196f);
            break;
        case 7:
            BG.color = new Color(0.91764706f, 0.14117648f, 0.8509804f);
            break;
        case 8:
            BG.color = new Color(0.7764706f, 0.7372549f, 0.77254903f);
            break;
        case 9:
            BG.color = new Color(0.29803923f, 0.64705884f, 0.56078434f);
            break;
        }
    }
}
