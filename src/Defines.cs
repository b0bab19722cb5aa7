/// <summary>
/// Names of the messages the UI sends between its parts.
/// </summary>
public static class Defines
{
    public static class EventName
    {
        /// <summary>Sent to a UI block's object when it opens or closes, with the block.</summary>
        public const string OnUIToggle = "OnUIToggle";
    }
}
