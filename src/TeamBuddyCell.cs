using Assets.GameLogic;
using Assets.GameLogic.GameModules.CharacterModule;

/// <summary>
/// Cell of the buddy-team table (BuddyTeamView): one team member's icon and quality, empty when no
/// member fills it. In the formation screen a member is dragged from here onto a formation slot.
/// </summary>
public class TeamBuddyCell : IconCell
{
    public UISprite QualityBG;

    /// <summary>
    /// Whether the member's icon follows the finger while he is dragged (off in the formation screen).
    /// </summary>
    public bool DragIcon = true;

    private uint _roleID;
    public uint RoleID
    {
        get { return _roleID; }
    }

    public override bool IsDragable()
    {
        return _roleID != 0 && base.IsDragable();
    }

    public override void ShowDragCursor(bool show)
    {
        if (DragIcon) base.ShowDragCursor(show);
    }

    public void Reset(Player player)
    {
        if (player == null)
        {
            _roleID = 0;
            IconSprite.enabled = false;
            if (NameLabel) NameLabel.text = string.Empty;
            QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
        }
        else
        {
            _roleID = player.RoleDynamicInfo.m_dwRoleID;
            IconSprite.enabled = true;
            IconSprite.spriteName = CharacterManager.GetCharacterIcon(player.RoleBaseInfo.iconID);
            if (NameLabel) NameLabel.text = player.RoleBaseInfo.shortName;
            QualityBG.color = GameDefines.QualityBGColor(player.RoleBaseInfo.roleType - 1);
        }
    }
}
