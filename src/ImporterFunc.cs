/// <summary>
/// Generic converter from an input value of one type to another type.
/// </summary>
public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
