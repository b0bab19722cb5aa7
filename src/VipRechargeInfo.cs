/*
 * Shows VIP recharge progress: the current level, text about the next level, a progress bar and a
 * current/required ratio. RefreshInfoPanel stores the two tiers and the recharge amount, and
 * RefreshUpdateLebel derives the rest. A null current tier shows level 0.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.VIPModule;

public class VipRechargeInfo : MonoBehaviour
{
    public UILabel CurrentLevel;
    public UILabel NextLevel;
    public UISlider slider;
    public UILabel ratio;

    private Assets.GameLogic.GameModules.VIPModule.VIPInfo _info;
    private Assets.GameLogic.GameModules.VIPModule.VIPInfo _nextInfo;

    private int _currentRecharge;

    public void RefreshUpdateLebel()
    {
        NextLevel.enabled = true;

        // With 300 recharged and 500 required, the text shows 200 more to reach the next ID, the
        // bar is at 0.6 and the ratio reads 300/500.
        int differValue = _nextInfo.BasData.levelRequest - _currentRecharge;

        int LevelValue = _nextInfo.BasData.ID;

        if (_info != null)
        {
            // Equal IDs mean the next tier is the current one, which shows the max text. With no
            // current tier the next-level text keeps its old value.
            if (LevelValue == _info.BasData.ID)
            {
                NextLevel.text = Localization.GetString("vip_max");
            }
            else
            {
                NextLevel.text = string.Format(Localization.GetString("vip_updateTips"), differValue, LevelValue);
            }
        }

        RefreshSlider(_currentRecharge, _nextInfo.BasData.levelRequest);

        ratio.text = _currentRecharge.ToString() + "/" + _nextInfo.BasData.levelRequest.ToString();

    }

    public void RefreshInfoPanel(VIPInfo info, VIPInfo nextInfo, int currentRecharge)
    {
        _info = info;

        _nextInfo = nextInfo;

        _currentRecharge = currentRecharge;

        RefreshUpdateLebel();


        if (_info != null)
        {
            CurrentLevel.text = _info.BasData.ID.ToString();
        }
        else
        {
            CurrentLevel.text = "0";
        }
	
    }
	
    /// <summary>
    /// Fills the bar with current divided by required, as floats, capped at 1. A current value of
    /// zero or more that reaches the requirement takes the capped branch, which also covers a
    /// requirement of 0.
    /// </summary>
    public void RefreshSlider(float current, float updateRequest)
    {
        if(current < updateRequest)
        {
            slider.sliderValue = current / updateRequest;
        }
        else
        {
            slider.sliderValue = 1;
        }
    }
}
