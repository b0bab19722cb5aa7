/*
 * Fills the detail panel's labels from a Player's attribute table, one attribute id per label. A
 * static Instance points to the live panel from Awake to OnDestroy so that other code can reach it
 * and call Refresh.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.CharacterModule;

/// <summary>
/// Attribute detail view (block "CharactorDetail"), opened from a character panel: the attack,
/// defence and combat levels of the panel's hero.
/// </summary>
public class CharactorDetail : MonoBehaviour
{
    /// <summary>
    /// Null before Awake and after the panel is destroyed; a second panel's Awake would replace it.
    /// </summary>
    public static CharactorDetail Instance;

    public UILabel Name;
    public UILabel PhyAtt;
    public UILabel MagicAtt;
    public UILabel SkillAtt;
    public UILabel PhyDef;
    public UILabel MagicDef;
    public UILabel SkillDef;
    public UILabel CriHit;
    public UILabel Block;
    public UILabel Miss;
    public UILabel Accu;
    public UILabel Combat;

    /// <summary>
    /// The last player passed to Refresh, including null.
    /// </summary>
    public Player Player { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public bool Opened()
    {
        // False when the object has no UIBlock.
        UIBlock block = GetComponent<UIBlock>();
        return block != null && block.Opened;
    }

    public void Refresh(Player player)
    {
        Player = player;
        // A null player only clears Player; the labels keep what they showed before.
        if (player == null)
        {
            return;
        }
        Name.text = player.RoleBaseInfo.roleName;
        // Each value is shown with ToString, with no grouping or units.
        PhyAtt.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_PHYATT).ToString();
        MagicAtt.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_MAGICATT).ToString();
        SkillAtt.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_SKILLATT).ToString();
        PhyDef.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_PHYDEF).ToString();
        MagicDef.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_MAGICDEF).ToString();
        SkillDef.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_SKILLDEF).ToString();
        CriHit.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_CRIHIT_LEVEL).ToString();
        Block.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_BLOCK_LEVEL).ToString();
        Miss.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_MISS_LEVEL).ToString();
        Accu.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_ACCU_LEVEL).ToString();
        Combat.text = player.GetAttribute(CProto.CONSTANT.LIFEATT_COMBATCAPACITY).ToString();
    }
}
