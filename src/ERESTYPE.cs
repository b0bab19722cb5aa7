/// <summary>
/// Resource type, either scene or miscellaneous, with E_SCENE as the zero default.
/// </summary>
public enum ERESTYPE
{
    E_SCENE,
    E_MISC
}
