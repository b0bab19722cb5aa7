namespace Assets.Core.PAL
{
    /// <summary>
    /// A string handed back by a native SDK call through a ref parameter.
    /// </summary>
    public struct StringInfo
    {
        public string stringValue;
    }
}
