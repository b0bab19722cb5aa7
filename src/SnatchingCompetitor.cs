/*
 * Fills one row of the snatch opponent list and starts a fight when that row is clicked. SetInfo
 * copies display data from a SnatchingCompetitorInfo. For fake players the name, level, power,
 * rank and head icon come from monster group data. For real players they come from the info
 * itself, with the head icon taken from player base data. SetInfo also keeps the fake flag and
 * role ID, and OnClick later passes those two values to SnatchingManager.RequestFighting, so
 * SetInfo must run before the row is clicked.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;


using Assets.GameLogic.GameModules.SnatchingModule;
using Assets.GameLogic.GameModules.InlayModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.Data;

public class SnatchingCompetitor : MonoBehaviour
{
    public UISprite HeadIcon;
    public UILabel  Level;
    public UILabel  Name;
    public UILabel  FightAbility;
    public UILabel  Prob;
    public UISprite Diamond;
    public UISprite Armyrank;

    /// <summary>
    /// Written by SetInfo and read by OnClick; until SetInfo runs they stay false and 0.
    /// </summary>
    private bool   _isFakePlayer = false;
    private uint   _roleID       = 0;

    void Start()
    {
    }

    void Update()
    {
    }

    public void SetInfo(SnatchingCompetitorInfo info)
    {
        this._isFakePlayer = info.IsFakePlayer;
        if (info.IsFakePlayer)
        {
            // RoleID doubles as the monster group key, narrowed to short; if no group is found the
            // labels keep whatever an earlier SetInfo wrote.
            MonsterGroupData monsterData  = Module<MonsterGroupMgr>.Instance.GetMonsterGroupData((short)info.RoleID);
            if (null != monsterData)
            {
                Name.text            = monsterData.name;
                Level.text           = "Lv."+monsterData.level;
                FightAbility.text    = string.Format(Localization.GetString("snatch_fightpower"), monsterData.fightPower);
                Armyrank.spriteName  = "armyrank_" + monsterData.rank;

                HeadIcon.spriteName  = CharacterManager.GetCharacterIcon(monsterData.iconID);
            }
        }
        else
        {
            Name.text           = info.Name;
            Level.text          = "Lv."+info.Level;
            FightAbility.text   = string.Format(Localization.GetString("snatch_fightpower"), info.CombatAbility);
            Armyrank.spriteName = "armyrank_" + info.ArmyRank;
            
            // BaseID, not RoleID, selects the player base data that supplies the head icon.
            RoleBaseParam roleBase = Module<CharacterManager>.Instance.GetPlayerData((short)info.BaseID);
            HeadIcon.spriteName = CharacterManager.GetCharacterIcon(roleBase.iconID);
        }
        
        Prob.text           = string.Format(Localization.GetString("snatch_prob"), info.SuRate);
        Diamond.spriteName  = Module<SnatchingManager>.Instance.GetCurrentDiamondPieceIcon();
        this._roleID        = info.RoleID;
    }

    void OnClick()
    {
        // When CanSnatch is false no fight request is sent and only a warning is shown.
        if (Module<SnatchingManager>.Instance.CanSnatch())
        {
            Module<SnatchingManager>.Instance.RequestFighting(_isFakePlayer, (int)_roleID);
            // The enemy name is read back from the label text, so it reflects the last SetInfo.
            Module<SnatchingManager>.Instance.TmpEnemyName = Name.text;
        }
        else
            UIMsgCenter.Warning(Localization.GetString("snatch_canotfitht"));
    }
}
