using UnityEngine;
using Assets.GameLogic.GameModules.BabelModule;

/// <summary>
/// One floor of a BabelFloorPanel page: its number, and a sprite for passed, current or ahead,
/// with the gem-reward mark. The current cell registers itself as the list's CurrentCell, where
/// BabelUIView plays the new-floor effect. A tap on a cell with the mark takes its gem (15106).
/// </summary>
public class BabelFloorCell : MonoBehaviour
{
    public UILabel FloorLabel;
    public UISprite StateSprite;
    public GameObject RewardMark;

    public int TowerIndex;
    public bool IsPass;
    public bool IsCurrent;
    public bool IsReward;

    public void ResetCell(BabelInfo info)
    {
        FloorLabel.text = TowerIndex.ToString();
        StateSprite.spriteName = IsCurrent ? "babel_current" : (IsPass ? "babel_pass" : "babel_lock");
        RewardMark.SetActiveRecursively(IsReward);
        if (IsCurrent && BabelUIView.Instance != null)
        {
            BabelUIView.Instance.FloorList.CurrentCell = this;
        }
    }

    void OnClick()
    {
        if (IsReward)
        {
            Assets.Core.Module<BabelManager>.Instance.RequestRewardInfo(1, TowerIndex);
        }
    }
}
