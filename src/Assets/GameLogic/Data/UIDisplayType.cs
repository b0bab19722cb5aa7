namespace Assets.GameLogic.Data
{
    /// <summary>
    /// MapNpcData.uiType: how a map NPC's uiName is shown, as a UI block or as a notice.
    /// </summary>
    public enum UIDisplayType
    {
        Block = 1,
    }
}
