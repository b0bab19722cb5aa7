/*
 * One row in the tactics list, showing a tactic's icon, name, level and bonus and handling its
 * selection. Selection is single-choice through the static TacticsView.SelectedTacticsItem, which
 * every row reads and replaces. Selecting a row first deselects the previous one, then updates the
 * detail panel and the upgrade button according to the view's current type. A row can also show
 * the locked next tactic, using the same fields with a lock icon and the disabled background.
 */
using System;
using System.Text;
using UnityEngine;
using Assets.GameLogic.GameModules.TacticsModule;


public class TacticsItem: MonoBehaviour {
    /// <summary>
    /// The tactic last shown by this row; TacticsList finds rows by it and SelectTactics reads its
    /// ID.
    /// </summary>
    public Tactics Tactics{
        get;
        set;
    }
    public UILabel Attribute;
    public UISprite Icon;
    public UILabel Name;
    public UILabel Level;

    public string NormalBG;
    public string SelectedBG;
    public string DisableBG;
    public UISprite BGSprite;
    public UISprite CheckerSprite;

    /// <summary>
    /// 显示战法信息
    /// </summary>
    /// <param name="tactics"></param>
    public void ShowTactics(Tactics tactics){
        Tactics = tactics;
        // The icon sprite name is the tactic's ScriptName, so the atlas needs a sprite with that
        // name.
        Icon.spriteName = tactics.ScriptName;
        Name.text = tactics.Name;
        if (TacticsView.Instance != null)
        {
            // Type A rows hide the level label; type B rows show "Lv. " followed by the level.
            switch (TacticsView.Instance.tacticsType)
            {
                case TacticsModule.TacticsType.TypeA:
                    Level.gameObject.active = false;
                    break;
                case TacticsModule.TacticsType.TypeB:
                    Level.gameObject.active = true;
                    Level.text = "Lv. " + tactics.Level;
                    break;
                default:
                    break;
            }
        }
        // Follows the same rules as TacticsInfo's bonus text, but with a "+" prefix and no
        // truncation or shortening. For example, Effect 25 at Level 3 with ID 13 shows "+7.5"
        // here, while the detail panel shows 7. A zero product clears the label.
        if (tactics.Effect * tactics.Level != 0)
        {
            if (tactics.Name.Contains(Localization.GetString("level")))
            {
                Attribute.text = "+" + tactics.Level.ToString();
            }
            else if (tactics.Name.Equals(Localization.GetString("role_criHitValueLv")))
            {
                Attribute.text = "+" + tactics.Level * 0.5f + "%";
            }
            else if (tactics.ID == 19)
            {
                Attribute.text = "+"+(tactics.Effect * tactics.Level * 0.1f).ToString();
            }
            else if (tactics.ID == 22)
            {
                Attribute.text = "+"+(tactics.Effect * tactics.Level * 0.1f).ToString();
            }
			else if (tactics.ID == 13)
			{
				Attribute.text = "+"+(tactics.Effect * tactics.Level * 0.1f).ToString();
			}
			else if (tactics.ID == 21)
			{
				Attribute.text = "+"+(tactics.Effect * tactics.Level * 0.1f).ToString();
			}
            else
            {
                Attribute.text = "+" + (tactics.Effect * tactics.Level).ToString();
            }
        }
        else
        {
            Attribute.text = string.Empty;
        }
    }
    public void ShowNextTactics(Tactics tactics)
    {
        Tactics = tactics;
        // The lock sprite replaces the tactic icon and the level and bonus are cleared, so a
        // locked row shows only the name.
        Icon.spriteName = "tactics_lock";
        Name.text = tactics.Name;
        Level.text = string.Empty;
        Attribute.text = string.Empty;
        BGSprite.spriteName = DisableBG;
    }
    /// <summary>
    /// 选中战法时加亮
    /// </summary>
    private void OnClick(){
        SelectTactics(true);
    }
    public void SelectTactics(bool selected){
        // Reads TacticsView.Instance without a null check, so a row can only be selected while the
        // view exists.
        UIDisableButton up = TacticsView.Instance.TacticsInfo.UpdateBtn.GetComponent<UIDisableButton>();
        if (selected){
            // The previous row is deselected while the static field still points to it, so that
            // row's deselect branch checks its own ID. Selecting the row that is already selected
            // skips this step.
            if ((TacticsView.SelectedTacticsItem != null) && (TacticsView.SelectedTacticsItem != this))
            {
                TacticsView.SelectedTacticsItem.SelectTactics(false);
            }
            TacticsView.SelectedTacticsItem = this;
            
            // The ID 111 tactic keeps its disabled background even when selected; only the check
            // mark appears, and the upgrade button is disabled with the "tactics_levelrequest"
            // message.
            if (TacticsView.SelectedTacticsItem.Tactics.ID == 111)
            {
                CheckerSprite.enabled = true;
                BGSprite.spriteName = DisableBG;
                TacticsView.Instance.TacticsInfo.RefreshTacticsInfo(Tactics);
                up.EnableButton(false, Localization.GetString("tactics_levelrequest"));
            }
            else
            {
                switch (TacticsView.Instance.tacticsType)
                {
                    case TacticsModule.TacticsType.TypeA:
                        HandleTypeA();
                        break;
                    case TacticsModule.TacticsType.TypeB:
                        HandleTypeB();
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            // A deselected ID 111 row goes back to the disabled background, not the normal one.
            if (TacticsView.SelectedTacticsItem.Tactics.ID == 111)
            {
                BGSprite.spriteName = DisableBG;
                CheckerSprite.enabled = false;
            }
            else
            {
                this.BGSprite.spriteName = NormalBG;
                CheckerSprite.enabled = false;
            }
        }
    }
    /// <summary>
    /// 处理A类型战法
    /// </summary>
    private void HandleTypeA()
    {
        BGSprite.spriteName = SelectedBG;
        CheckerSprite.enabled = true;
        TacticsView.Instance.TacticsInfo.RefreshTacticsInfo(Tactics);
        TacticsView.Instance.StarManager.InitialStar(Tactics);
    }
    /// <summary>
    /// 处理B类型战法
    /// </summary>
    private void HandleTypeB()
    {
        UIDisableButton upgrade = TacticsView.Instance.TacticsInfo.UpdateBtn.GetComponent<UIDisableButton>();
        // JudgeLevel only decides whether the upgrade button is enabled; the row is highlighted
        // and the detail panel refreshed in both cases.
        bool isLevelToGet = TacticsModule.Instance.JudgeLevel(Tactics.ID);
        if (isLevelToGet)
        {
            BGSprite.spriteName = SelectedBG;
            CheckerSprite.enabled = true;
            upgrade.EnableButton(true,null);
        }
        else
        {
            BGSprite.spriteName = SelectedBG;
            CheckerSprite.enabled = true;
            upgrade.EnableButton(false,Localization.GetString("tactics_level"));
        }
        TacticsView.Instance.TacticsInfo.RefreshTacticsInfo(Tactics);
    }
}
