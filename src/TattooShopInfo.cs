/*
 * Fills the shop's detail panel for one tattoo with its name, a single stat line, the soul
 * requirement, the price and the master player's soul coin. It builds a fresh pack object from the
 * item's base id to read its extra data. It then shows the first stat with a positive growth value
 * in a fixed order, adding that stat's initial value. TattooShopItem calls it when a row becomes
 * selected.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.PackModule;
using Assets.GameLogic.GameModules.CharacterModule;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic;
public class TattooShopInfo : MonoBehaviour {

	public UILabel TattooName;
	public UILabel TattooDescribe;
	public UILabel TattooNeedSoul;
	public UILabel Requair;
	public UILabel Have;
    public GameObject UpdateBtn;
	public void RefreshTattooInfo(PackObject objt)
    {
        Player player = Module<CharacterManager>.Instance.MasterPlayer();
        
        // A new object with the same base id and count 1 supplies the extra data, and the passed
        // object is used only for the name and price.
        PackObject pobj = Module<PackObjManager>.Instance.CreatePackObj((short)objt.BaseID, 1);
        
        TattooObj tat=pobj as TattooObj;
        string message = null;
        // Only the first positive growth stat in this order is shown. The test checks growth
        // alone, while the shown number adds the initial value. If no stat is positive, the
        // description stays null.
        if (tat.ExData.physicalAtk > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_physicAttack"), tat.ExData.physicalAtkInit + tat.ExData.physicalAtk);
        }
        else if (tat.ExData.physicalDef > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_physicDef"), tat.ExData.physicalDefInit + tat.ExData.physicalDef);
        }
        else if (tat.ExData.magicAtk > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_magicAttack"), tat.ExData.magicAtkInit + tat.ExData.magicAtk);
        }
        else if (tat.ExData.magicDef > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_magicDef"), tat.ExData.magicDefInit + tat.ExData.magicDef);
        }
        else if (tat.ExData.skillAtk > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_skillAttack"), tat.ExData.skillAtkInit + tat.ExData.skillAtk);
        }
        else if (tat.ExData.skillDef > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_skillDef"), tat.ExData.skillDefInit + tat.ExData.skillDef);
        }
        else if (tat.ExData.HP > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_life"), tat.ExData.HPInit + tat.ExData.HP);
        }
        else if (tat.ExData.initAnger > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_initAnger"), tat.ExData.initAngerInit + tat.ExData.initAnger);
        }
        else if (tat.ExData.critical > 0)
        {
            // Rating-type stats are scaled by 0.1 before display, so a sum of 60 is scaled to 6.
            message = string.Format("{0} +{1}\n", Localization.GetString("role_criHitLev"), (tat.ExData.criticalInit + tat.ExData.critical) * 0.1);
        }
        else if (tat.ExData.antiCritical > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_antiCriHitLv"), (tat.ExData.antiCriticalInit + tat.ExData.antiCritical) * 0.1);
        }
        else if (tat.ExData.accurate > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_accuateLv"), (tat.ExData.accurateInit + tat.ExData.accurate) * 0.1);
        }
        else if (tat.ExData.miss > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_missLv"), (tat.ExData.missInit + tat.ExData.miss) * 0.1);
        }
        else if (tat.ExData.block > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_blockLv"), (tat.ExData.blockInit + tat.ExData.block) * 0.1);
        }
        else if (tat.ExData.antiBlock > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_antiBlockLv"), (tat.ExData.antiBlockInit + tat.ExData.antiBlock) * 0.1);
        }
        else if (tat.ExData.criticalValue > 0)
        {
            // Critical value is divided by 100 and shown with a percent sign, while block value
            // below is shown unscaled.
            message = string.Format("{0} +{1}%\n", Localization.GetString("role_criHitValueLv"), (tat.ExData.criticalValueInit + tat.ExData.criticalValue) / 100);
        }
        else if (tat.ExData.blockValue > 0)
        {
            message = string.Format("{0} +{1}\n", Localization.GetString("role_blockValue"), tat.ExData.blockValueInit + tat.ExData.blockValue);
        }

        TattooName.text = objt.Data.name;
        TattooDescribe.text=message;
        // The soul requirement is the tattoo's initial soul force from its extra data.
        TattooNeedSoul.text = tat.ExData.initSoulforce.ToString();
        Requair.text = objt.Data.buyPrice.ToString();
        // The player's soul coin is abbreviated through ShortenNumberString before display.
        Have.text = WelnoRio.ShortenNumberString(player.GetAttribute(CProto.CONSTANT.LIFEATT_SOULCOIN));
    }
	
}
