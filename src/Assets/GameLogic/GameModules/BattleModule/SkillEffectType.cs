namespace Assets.GameLogic.GameModules.BattleModule
{
    /// <summary>
    /// How a skill's effect reaches a defender.
    /// </summary>
    public enum SkillEffectType
    {
        SKILL_EFFECT_TYPE_HIT,
    }
}
