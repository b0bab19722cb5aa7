/// <summary>
/// Bulletin entry: a name paired with a URL string.
/// </summary>
public struct STBulletinList
{
    public string bulletinName;
    public string bulletinUrl;
}
