namespace Assets.GameLogic.GameModules.PackModule
{
    /// <summary>
    /// Container numbers the chat window reads the bag by (the bag is container 4, as ItemBag opens it).
    /// </summary>
    public enum ObjContainerType
    {
        Pack = 4,
    }

    /// <summary>
    /// ItemData.useEffectType of an item that shows a message to all (the trumpet).
    /// </summary>
    public enum ItemEffectType
    {
        SHOW_MSG = 18,
    }
}
