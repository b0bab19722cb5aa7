/// <summary>
/// Game data fetch outcome: ok, error or still downloading; GDS_OK is the default.
/// </summary>
public enum GameDataFetchState
{
    GDS_OK,
    GDS_ERR,
    GDS_DOWNLOADING
}
