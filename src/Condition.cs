/// <summary>
/// Internal set of five condition kinds about arrays, objects, properties and values.
/// </summary>
internal enum Condition
{
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
}
