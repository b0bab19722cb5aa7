/*
 * Fills the tactic detail panel's labels from a Tactics value: name, level, the description
 * formatted with the current and next-level bonus, the feats cost and level requirement, and the
 * player's current feats from TacticsModule. The two private helpers turn Effect and Level into
 * the bonus string that fills the description's format placeholder. The list rows and the view
 * call RefreshTacticsInfo whenever the selection or the data changes, and ResetTacticsInfo when
 * there is nothing to show.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Assets.GameLogic.GameModules.TacticsModule;
using Assets.Core;
using Assets.Core.Helper;

public class TacticsInfo : MonoBehaviour
{

    public UILabel TacticsName;
    public UILabel TacticsDescribe;
    public UILabel TacticsDescribeNext;   
    public UILabel TacticsLevel;
    public UILabel CostFeats;
    public UILabel CurrentFeats;
    public UILabel UpdateRequair;
    public UILabel UpdateRequireLabel;

    public GameObject UpdateBtn;

    /// <summary>
    /// 刷新战法详细信息
    /// </summary>
    /// <param name="tactics"></param>
    public void RefreshTacticsInfo(Tactics tactics)
    {
        // The tactic with ID 111 takes the second branch. It shows the raw description with no
        // bonus, no next-level line and no cost. Its requirement is wrapped in color markup, with
        // "[-]" closing the color.
        if (tactics.ID != 111)
        {
            TacticsName.text = tactics.Name;
            // Description is used as a format string: the bonus from GetTacticsEffect fills its
            // placeholder, and the line starts with the green color tag from
            // WelnoRio.ColorConvertCSS.
            TacticsDescribe.text = WelnoRio.ColorConvertCSS(Color.green) + string.Format(tactics.Description, GetTacticsEffect(tactics));

			// The next-level preview starts with a color tag and the localized "equip_effectadd"
			// prefix, followed by the same description formatted with the next level's bonus.
			TacticsDescribeNext.text = "[ff0000]" +Localization.GetString("equip_effectadd")+ string.Format(tactics.Description, GetNextTacticsEffect(tactics));
            TacticsLevel.text = "Lv."+tactics.Level.ToString();
            UpdateRequireLabel.text = Localization.GetString("tactics_updateRequair");
            CostFeats.text = WelnoRio.ShortenNumberString(tactics.Feats) + Localization.GetString("tips_feats");
            UpdateRequair.text = string.Format(Localization.instance.Get("tactics_levelRequair"),tactics.UpdateLevel);
            CurrentFeats.text = WelnoRio.ShortenNumberString(TacticsModule.Instance.CurrentFeats);
        }
        else
        {
            TacticsName.text = tactics.Name;
            TacticsDescribe.text = tactics.Description;
            TacticsLevel.text = tactics.Level.ToString();
            UpdateRequireLabel.text = Localization.GetString("tactics_openRequair");
            CostFeats.text = string.Empty;
            UpdateRequair.text = "[ff0000]"+string.Format(Localization.instance.Get("tactics_levelRequair"), tactics.UpdateLevel)+"[-]";
            CurrentFeats.text = WelnoRio.ShortenNumberString(TacticsModule.Instance.CurrentFeats);
        }
    }
    /// <summary>
    /// 获取加成效果
    /// </summary>
    /// <param name="tactics"></param>
    /// <returns></returns>
    private string GetTacticsEffect(Tactics tactics)
    {
        string temp = "0";
        // A zero product (Level 0 or Effect 0) leaves "0". Otherwise the first matching rule wins.
        // Names containing the localized "level" word show the level itself. The crit name shows
        // Level × 0.5 as a percent, so Level 3 gives "1.5%". IDs 19, 22, 13 and 21 scale by 0.1,
        // so Effect 30 at Level 4 gives 12. All other tactics use Effect × Level.
        if (tactics.Effect * tactics.Level != 0)
        {
            if (tactics.Name.Contains(Localization.GetString("level")))
            {
                temp = tactics.Level.ToString();
            }
            else if (tactics.Name.Equals(Localization.GetString("role_criHitValueLv")))
            {
                temp = (tactics.Level * 0.5f) + "%";
            }
            else if (tactics.ID == 19)
            {
                // The float result is truncated to uint before WelnoRio.ShortenNumberString, so
                // Effect 25 at Level 3 gives 7.5, which becomes 7.
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
            else if (tactics.ID == 22)
            {
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level * 0.1f));
            }
			else if (tactics.ID == 13)
			{
				temp = WelnoRio.ShortenNumberString ((uint)(tactics.Effect * tactics.Level * 0.1f));
			}
			else if (tactics.ID == 21)
			{
				temp = WelnoRio.ShortenNumberString ((uint)(tactics.Effect * tactics.Level * 0.1f));
			}
            else
            {
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * tactics.Level));
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取下一等级加成
    /// </summary>
    /// <param name="tactics"></param>
    /// <returns></returns>
    private string GetNextTacticsEffect(Tactics tactics)
    {
        string temp = "0";
        // Mirrors GetTacticsEffect with Level + 1 in every rule, so the preview follows the same
        // rules as the current value; for example the crit rule at Level 3 previews "2%".
        if (tactics.Effect * (tactics.Level + 1) != 0)
        {
            if (tactics.Name.Contains(Localization.GetString("level")))
            {
                temp = (tactics.Level + 1).ToString();
            }
            else if (tactics.Name.Equals(Localization.GetString("role_criHitValueLv")))
            {
                temp = ((tactics.Level + 1)*0.5f) + "%";
            }
            else if (tactics.ID == 19)
            {
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * (tactics.Level+1) * 0.1f));
            }
            else if (tactics.ID == 22)
            {
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * (tactics.Level + 1) * 0.1f));
            }
			else if (tactics.ID == 13)
			{
				temp = WelnoRio.ShortenNumberString ((uint)(tactics.Effect * (tactics.Level + 1) * 0.1f));
			}
			else if (tactics.ID == 21)
			{
				temp = WelnoRio.ShortenNumberString ((uint)(tactics.Effect * (tactics.Level + 1) * 0.1f));
			}
            else
            {
                temp = WelnoRio.ShortenNumberString((uint)(tactics.Effect * (tactics.Level + 1)));
            }
        }
        return temp;
    }
    /// <summary>
    /// 重置显示信息
    /// </summary>
    public void ResetTacticsInfo()
    {
        TacticsName.text = string.Empty;
        TacticsDescribe.text = string.Empty;
        TacticsLevel.text = string.Empty;
        CostFeats.text = string.Empty;
        UpdateRequair.text = string.Empty;
        // Current feats are written with plain ToString here, not through
        // WelnoRio.ShortenNumberString as in RefreshTacticsInfo.
        CurrentFeats.text = TacticsModule.Instance.CurrentFeats.ToString();

    }
    public void DisableUpdate()
    {
    }
}
