namespace Assets.GameLogic.GameModules.MessageModule
{
    /// <summary>
    /// Ids of the notices the client raises itself (MessageModule.OnClient), rows of Data/DisplayerMessageData.
    /// </summary>
    public enum MsgClientIDDef
    {
        TavernOpenCardOnceFree = 3,
    }
}
