/// <summary>
/// Untyped import converter: it takes and returns object, so callers must cast the result.
/// </summary>
internal delegate object ImporterFunc(object input);
