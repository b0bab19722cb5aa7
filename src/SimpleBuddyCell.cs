/*
 * Icon cell for a character's base data. Reset stores the role and sets the icon and a
 * quality-coloured background. A click builds a tooltip listing name, occupation, base stats and
 * skill. The cell cannot be selected or dragged.
 */
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules;
using Assets.GameLogic.GameModules.BattleModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.ActivityModule;
using Assets.GameLogic.GameModules.ArmyRankModule;
using Assets.GameLogic.GameModules.TeachingModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.ShopModule;
using Assets.GameLogic.GameModules.VIPModule;
using Assets.GameLogic.GameModules.GameOnlineModule;
using CProto;
using Assets.GameLogic.GameModules.ChatModule;

public class SimpleBuddyCell : IconCell
{
 	public UISprite QualityBG;
	
	RoleBaseParam _role;
 
    public RoleBaseParam BaseData
    {
        get { return _role; }
    }

    void Start()
    {
    }

    public override bool IsSelectable()
    {
        return false;
    }

    public override bool IsDragable()
    {
        return false;
    }

    protected override void OnCellClick()
    {
        // An empty cell shows no tip.
        if (_role != null)
        {
			string text = GetTipText();	
            UITextTip.Instance.ShowText(text,null,null,null,null);
        }
    }


	public void Reset(RoleBaseParam role)
    {
        _role = role;

        // No role hides the icon and falls back to the white quality background.
        if (role == null)
        {
            IconSprite.enabled = false;
			QualityBG.color = GameDefines.QualityBGColor((int)GameDefines.QualityType.White);
        }
        else
        {
            IconSprite.enabled = true;
            IconSprite.spriteName = CharacterManager.GetCharacterIcon(role.iconID);
            // roleType is one-based against the quality index, so roleType 1 maps to quality 0.
            QualityBG.color = GameDefines.QualityBGColor(role.roleType - 1);
        }
    }
	
	private string GetTipText()
	{
		SkillData skillData = Module<SkillDataManager>.Instance.GetSkillData((short)_role.skillID);
		// Uses NGUI [RRGGBB] markup, so each colour applies to the text that follows it. ocupation
		// is one-based into OcupationName. A skill id with no data leaves the skill name blank.
		string text = "[" + NGUITools.EncodeColor(GameDefines.QualityTextColor(_role.roleType - 1))
			+ "]" + _role.roleName + "\n"
			+ "[00A0E9]" + Localization.GetString(GameDefines.OcupationName[_role.ocupation - 1]) + "\n\n"
			
			+ "[FFFFFF]" + Localization.GetString("barrack_life") + "  [FFFF00]" + _role.baseHP + "\n"
			+ "[FFFFFF]" + Localization.GetString("barrack_strenth") + "  [FFFF00]" + _role.baseStrenth + "\n"
			+ "[FFFFFF]" + Localization.GetString("barrack_intelligence") + "  [FFFF00]" + _role.baseIntelligence + "\n"
			+ "[FFFFFF]" + Localization.GetString("barrack_skillvalue") + "  [FFFF00]" + _role.baseKillValue + "\n"
			
			+ "[DA8B01]" + Localization.GetString("role_skill") + "  [DFAA00]" + ((skillData != null) ? skillData.name : string.Empty);
		
		return text;
	}
}
