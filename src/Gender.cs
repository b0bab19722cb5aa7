/// <summary>
/// Gender values with UNKNOW first, so an unset value means unknown.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE
}
