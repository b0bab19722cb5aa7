/*
 * Models a tattoo item in the pack. Either Initialize overload loads the tattoo's table row by
 * BaseID and picks one attribute. That attribute's strength is its Init value plus its per-level
 * growth times Level. GetTipText and GetAttribValue repeat the same per-attribute formula, one as
 * NGUI-colored tooltip text and one as a plain int, so a change to one formula must be copied to
 * the other. Soul force progress is shown as Capacity plus SoulForce against Capacity plus
 * UpgradeNeeded.
 */
namespace Assets.GameLogic.GameModules.PackModule
{
using System;
using Assets.GameLogic.Data;
using UnityEngine;

    public class TattooObj : PackObject
    {
        /// <summary>
        /// Order matters: InitTattoo tests the growth fields in this same order and the first
        /// positive one selects the member, and both switch statements map each member to its own
        /// pair of table fields. The explicit 0 on PhysicAtk makes it the default value of
        /// Attribute.
        /// </summary>
        public enum Attrib
        {
#region  属性
            PhysicAtk = 0,/// 物理攻击
            PhysicDef,/// 物防
            MagicAtk, // 法术攻击
            MagicDef,// 法防
            SkillAtk,// 技攻
            SkillDef,// 技防
            Life,// HP
            Anger, // 初始怒气
            CriticalHitRate,// 暴击率
            AnticriticalHitRate, // 暴击抗性
            AccurateRate, // 命中率
            MissRate, // 闪避率
            BlockRate, // 格挡率
            AntiblockRate, // 格挡抗性
            CriticalHitValue,// 暴击伤害
            BlockValue// 格挡比例
#endregion
        }

        /// <summary>
        /// Tattoo table row loaded by InitTattoo; every attribute formula reads it, so it must be
        /// set before GetTipText or GetAttribValue runs.
        /// </summary>
        public Assets.GameLogic.Data.TattooData ExData
        {
            get;
            set;
        }

        /// <summary>
        /// Multiplier for the per-level growth field; at exactly 10 the tooltip shows the max-level
        /// message instead of soul force progress.
        /// </summary>
        public byte Level
        {
            get;
            set;
        }

        /// <summary>
        /// Added to both SoulForce and UpgradeNeeded by the two soul force getters, so both numbers
        /// in the tooltip's progress line include it.
        /// </summary>
        public uint Capacity
        {
            get;
            set;
        }

        public uint SoulForce
        {
            get;
            set;
        }

        public uint UpgradeNeeded
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by InitTattoo; if no growth field is positive it keeps its previous value,
        /// which on a new object is PhysicAtk.
        /// </summary>
        public Attrib Attribute
        {
            get;
            set;
        }

        /// <summary>
        /// Base initialization runs first, then InitTattoo, which reads BaseID to load ExData and
        /// choose Attribute.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitTattoo();
        }

        /// <summary>
        /// Same order as the parameterless overload, with the base class receiving the item data.
        /// </summary>
        public override void Initialize(ItemData data)
        {
            base.Initialize(data);
            InitTattoo();
        }

        /// <summary>
        /// Builds three parts: a header with the quality color, the name and a yellow level, then a
        /// progress or max-level line, then a line for the chosen attribute. NGUI reads [RRGGBB] as
        /// the start of a color and [-] as a return to the previous color.
        /// </summary>
        public override string GetTipText()
        {
            string text = string.Format("[{0}]{1} [FFFF00](Lv.{2})[-]\n\n", NGUITools.EncodeColor(GameDefines.QualityTextColor(this.Data.quality)), this.Data.name, this.Level);
            string textFormat = null;
            // Only a level of exactly 10 counts as max; any other level, including one above 10,
            // shows current over ceiling soul force.
            if (Level == 10) //满级
            {
                text = text + string.Format("[CC6600]{0}\n\n", Localization.GetString("tattoo_update_max2"));
            }
            else
            {
                textFormat = "[CC6600]{0} [FFFF00]{1}/{2}\n\n";
                // Example: Capacity 100, SoulForce 30 and UpgradeNeeded 80 print 130/180.
                text = text + string.Format(textFormat, Localization.GetString("tattoo_current_soulforce"), this.GetCurSoulForce(), this.GetCeilSoulForce());
            }

            // Stays null when Attribute holds a value matched by no case, and then no attribute
            // line is appended.
            string attrSL = null;
            textFormat = "[CC6600]{0} [FFFF00]+{1}";
            switch (this.Attribute)
            {
                case Attrib.PhysicAtk:
                    // Example: physicalAtkInit 20, physicalAtk 5 and Level 3 print +35.
                    attrSL = string.Format(textFormat,
                                           Localization.GetString("role_physicAttack"),
                                           this.ExData.physicalAtkInit + this.ExData.physicalAtk * this.Level);
                    break;
                case Attrib.PhysicDef:
                    attrSL = string.Format(textFormat,
                                          Localization.GetString("role_physicDef"),
                                          this.ExData.physicalDefInit + this.ExData.physicalDef * this.Level);
                    break;
                case Attrib.MagicAtk:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_magicAttack"),
                                         this.ExData.magicAtkInit + this.ExData.magicAtk * this.Level);
                    break;
                case Attrib.MagicDef:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString( "role_magicDef"),
                                         this.ExData.magicDefInit + this.ExData.magicDef * this.Level);
                    break;
                case Attrib.SkillAtk:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_skillAttack"),
                                         this.ExData.skillAtkInit + this.ExData.skillAtk * this.Level);
                    break;
                case Attrib.SkillDef:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_skillDef"),
                                         this.ExData.skillDefInit + this.ExData.skillDef * this.Level);
                    break;
                case Attrib.Life:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_life"),
                                         this.ExData.HPInit + this.ExData.HP * this.Level);
                    break;
                case Attrib.Anger:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_initAnger"),
                                         this.ExData.initAngerInit + this.ExData.initAnger * this.Level);
                    break;
                case Attrib.CriticalHitRate:
                    // Rate values are divided by 10 with integer division: criticalInit 30,
                    // critical 4 and Level 5 give 50, shown as +5, and a sum of 59 would also show
                    // +5 because the division truncates.
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_criHitLev"),
                                         (this.ExData.criticalInit + this.ExData.critical * this.Level) / 10);
                    break;
                case Attrib.AnticriticalHitRate:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_antiCriHitLv"),
                                         (this.ExData.antiCriticalInit + this.ExData.antiCritical * this.Level) / 10);
                    break;
                case Attrib.AccurateRate:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_accuateLv"),
                                         (this.ExData.accurateInit + this.ExData.accurate * this.Level) / 10);
                    break;
                case Attrib.MissRate:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_missLv"),
                                         (this.ExData.missInit + this.ExData.miss * this.Level) / 10);
                    break;
                case Attrib.BlockRate:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_blockLv"),
                                         (this.ExData.blockInit + this.ExData.block * this.Level) / 10);
                    break;
                case Attrib.AntiblockRate:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_antiBlockLv"),
                                         (this.ExData.antiBlockInit + this.ExData.antiBlock * this.Level) / 10);
                    break;
                case Attrib.CriticalHitValue:
                     // Critical and block value attributes skip the division by 10 used for the
                     // rates above.
                     attrSL = string.Format(textFormat,
                                         Localization.GetString("role_criHitValueLv"),
                                         (this.ExData.criticalValueInit + this.ExData.criticalValue * this.Level));
                    break;
                case Attrib.BlockValue:
                    attrSL = string.Format(textFormat,
                                         Localization.GetString("role_blockValue"),
                                         (this.ExData.blockValueInit + this.ExData.blockValue * this.Level));
                    break;
            }
            if( attrSL != null )
            {
                text = text + attrSL;
            }
            return text;            
        }

        /// <summary>
        /// Upper end of the tooltip's progress display: Capacity plus UpgradeNeeded, summed as uint
        /// and then cast to int.
        /// </summary>
        public int GetCeilSoulForce()
        {
            return (int)(this.Capacity + this.UpgradeNeeded);
        }

        /// <summary>
        /// Current end of the progress display: Capacity plus SoulForce, with the same uint sum
        /// cast to int.
        /// </summary>
        public int GetCurSoulForce()
        {
            return (int)(this.Capacity + SoulForce);
        }

        /// <summary>
        /// Numeric counterpart of GetTipText's attribute line, with the same division by 10 for the
        /// eight rate attributes; it returns 0 when Attribute matches no case.
        /// </summary>
        public int GetAttribValue()
        {
            int value = 0;
            switch (this.Attribute)
            {
                case Attrib.PhysicAtk:
                    value = this.ExData.physicalAtkInit + this.ExData.physicalAtk * this.Level;
                    break;
                case Attrib.PhysicDef:
                    value = this.ExData.physicalDefInit + this.ExData.physicalDef * this.Level;
                    break;
                case Attrib.MagicAtk:
                    value = this.ExData.magicAtkInit + this.ExData.magicAtk * this.Level;
                    break;
                case Attrib.MagicDef:
                    value = this.ExData.magicDefInit + this.ExData.magicDef * this.Level;
                    break;
                case Attrib.SkillAtk:
                    value = this.ExData.skillAtkInit + this.ExData.skillAtk * this.Level;
                    break;
                case Attrib.SkillDef:
                    value = this.ExData.skillDefInit + this.ExData.skillDef * this.Level;
                    break;
                case Attrib.Life:
                    value = this.ExData.HPInit + this.ExData.HP * this.Level;
                    break;
                case Attrib.Anger:
                    value = this.ExData.initAngerInit + this.ExData.initAnger * this.Level;
                    break;
                case Attrib.CriticalHitRate:
                    // Same integer truncation as the tooltip, so the returned value equals the
                    // number shown there.
                    value = (this.ExData.criticalInit + this.ExData.critical * this.Level) / 10;
                    break;
                case Attrib.AnticriticalHitRate:
                    value = (this.ExData.antiCriticalInit + this.ExData.antiCritical * this.Level) / 10;
                    break;
                case Attrib.AccurateRate:
                    value = (this.ExData.accurateInit + this.ExData.accurate * this.Level) / 10;
                    break;
                case Attrib.MissRate:
                    value = (this.ExData.missInit + this.ExData.miss * this.Level) / 10;
                    break;
                case Attrib.BlockRate:
                    value = (this.ExData.blockInit + this.ExData.block * this.Level) / 10;
                    break;
                case Attrib.AntiblockRate:
                    value = (this.ExData.antiBlockInit + this.ExData.antiBlock * this.Level) / 10;
                    break;
                case Attrib.CriticalHitValue:
                    value = this.ExData.criticalValueInit + this.ExData.criticalValue * this.Level;
                    break;
                case Attrib.BlockValue:
                    value = this.ExData.blockValueInit + this.ExData.blockValue * this.Level;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Loads ExData, then sets Attribute to the first per-level growth field above zero,
        /// testing in enum order; Init fields are never tested. Example: physicalAtk 0, physicalDef
        /// 0, magicAtk 3 and HP 10 select MagicAtk. If all sixteen growth fields are zero or below,
        /// Attribute is left unchanged.
        /// </summary>
        private void InitTattoo()
        {
            // BaseID is narrowed to short for the table lookup.
            ExData = Assets.Core.Module<PackObjManager>.Instance.GetTattooData((short)BaseID);
            if (ExData.physicalAtk > 0)
            {
                Attribute = Attrib.PhysicAtk;
                return;
            }

            if (ExData.physicalDef > 0)
            {
                Attribute = Attrib.PhysicDef;
                return;
            }

            if (ExData.magicAtk > 0)
            {
                Attribute = Attrib.MagicAtk;
                return;
            }

            if (ExData.magicDef > 0)
            {
                Attribute = Attrib.MagicDef;
                return;
            }

            if (ExData.skillAtk > 0)
            {
                Attribute = Attrib.SkillAtk;
                return;
            }

            if (ExData.skillDef > 0)
            {
                Attribute = Attrib.SkillDef;
                return;
            }

            if (ExData.HP > 0)
            {
                Attribute = Attrib.Life;
                return;
            }

            if (ExData.initAnger > 0)
            {
                Attribute = Attrib.Anger;
                return;
            }

            if (ExData.critical > 0)
            {
                Attribute = Attrib.CriticalHitRate;
                return;
            }

            if (ExData.antiCritical > 0)
            {
                Attribute = Attrib.AnticriticalHitRate;
                return;
            }

            if (ExData.accurate > 0)
            {
                Attribute = Attrib.AccurateRate;
                return;
            }

            if (ExData.miss > 0)
            {
                Attribute = Attrib.MissRate;
                return;
            }

            if (ExData.block > 0)
            {
                Attribute = Attrib.BlockRate;
                return;
            }

            if (ExData.antiBlock > 0)
            {
                Attribute = Attrib.AntiblockRate;
                return;
            }

            if (ExData.criticalValue > 0)
            {
                Attribute = Attrib.CriticalHitValue;
                return;
            }

            if (ExData.blockValue > 0)
            {
                Attribute = Attrib.BlockValue;
                return;
            }

        }

    }

}
