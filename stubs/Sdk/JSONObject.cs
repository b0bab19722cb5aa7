// Stand-in for the JSONObject Unity JSON library: parses text with System.Text.Json and keeps the old
// field shape (type, str, n, b, list, keys); prints itself back as JSON.
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// This stub only parses, looks up fields and prints, while the JSONObject library also builds and
/// edits values (AddField, SetField, Add and more), none of which exist here.
/// </summary>
public class JSONObject
{
    private static readonly JsonSerializerOptions PrintOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    public Type type = Type.NULL;
    public string str;
    public double n;
    public bool b;
    /// <summary>Values of an array or an object, in order.</summary>
    public ArrayList list;
    /// <summary>Key strings of an object, parallel to list.</summary>
    public ArrayList keys;

    /// <summary>Parses str; text that is not valid JSON gives a NULL object.</summary>
    public JSONObject(string str)
    {
        if (string.IsNullOrEmpty(str)) return;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(str, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                Fill(doc.RootElement);
        }
        catch (JsonException)
        {
            type = Type.NULL;
        }
    }

    private JSONObject(JsonElement e) { Fill(e); }

    private void Fill(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
            case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
            case JsonValueKind.True: type = Type.BOOL; b = true; break;
            case JsonValueKind.False: type = Type.BOOL; b = false; break;
            case JsonValueKind.Array:
                type = Type.ARRAY; list = new ArrayList();
                foreach (JsonElement v in e.EnumerateArray()) list.Add(new JSONObject(v));
                break;
            case JsonValueKind.Object:
                type = Type.OBJECT; list = new ArrayList(); keys = new ArrayList();
                foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
                break;
            default: type = Type.NULL; break;
        }
    }

    /// <summary>The value under name in an object, or null when there is none.</summary>
    public JSONObject GetField(string name)
    {
        if (type != Type.OBJECT) return null;
        int i = keys.IndexOf(name);
        return i < 0 ? null : (JSONObject)list[i];
    }

    public bool HasField(string name) { return type == Type.OBJECT && keys.Contains(name); }

    public JSONObject this[string name] { get { return GetField(name); } }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Print(sb);
        return sb.ToString();
    }

    private void Print(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING: sb.Append(JsonSerializer.Serialize(str, PrintOptions)); break;
            case Type.NUMBER: sb.Append(n.ToString("R", CultureInfo.InvariantCulture)); break;
            case Type.BOOL: sb.Append(b ? "true" : "false"); break;
            case Type.ARRAY:
                sb.Append('[');
                for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); ((JSONObject)list[i]).Print(sb); }
                sb.Append(']');
                break;
            case Type.OBJECT:
                sb.Append('{');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    sb.Append(JsonSerializer.Serialize((string)keys[i], PrintOptions)).Append(':');
                    ((JSONObject)list[i]).Print(sb);
                }
                sb.Append('}');
                break;
            default: sb.Append("null"); break;
        }
    }
}
