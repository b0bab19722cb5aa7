/*
 * Shows one fight buff's icon and level; clicking it asks the live battle view, if any, to show
 * the tip listing all active buffs.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.GameLogic.Data;

public class PVPBuff : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Count;

    public void ResetItem(FightBuffData data, int count)
    {
        Icon.spriteName = data.iconname;
        Count.text = count.ToString();
    }

    private void OnClick()
    {
        if (PVPAGBattleUIView.Instance != null)
        {
            PVPAGBattleUIView.Instance.ShowBuffTip();
        }
    }
}
