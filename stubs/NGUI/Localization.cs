// Stand-in for NGUI 2's Localization (with this project's static GetString and Reload): key → text for the current language, read from the TextAsset Resources/Localization/<language> ("key = value" lines).
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    /// <summary>Folder under Resources that holds one file per language.</summary>
    public const string Folder = "Localization/";

    static Localization mInstance;

    public string startingLanguage = "Chinese";

    string mLanguage;
    Dictionary<string, string> mDictionary;

    /// <summary>The scene's Localization, or a new one on its own object.</summary>
    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = Object.FindObjectOfType(typeof(Localization)) as Localization;
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_Localization");
                    Object.DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<Localization>();
                }
            }
            return mInstance;
        }
    }

    /// <summary>Name of the loaded language; setting it loads that language's file.</summary>
    public string currentLanguage
    {
        get { if (mLanguage == null) Load(startingLanguage); return mLanguage; }
        set { if (mLanguage != value) Load(value); }
    }

    void Awake()
    {
        if (mInstance == null) mInstance = this;
        else if (mInstance != this) Destroy(this);
    }

    void OnDestroy() { if (mInstance == this) mInstance = null; }

    /// <summary>The text for <paramref name="key"/>, or the key itself when it has none.</summary>
    public string Get(string key)
    {
        if (key == null) return null;
        if (mLanguage == null) Load(startingLanguage);
        string val;
        return mDictionary.TryGetValue(key, out val) ? val : key;
    }

    /// <summary>Shortcut for instance.Get(key).</summary>
    public static string GetString(string key) { return instance.Get(key); }

    /// <summary>Reads the current language's file again (after new resources arrived).</summary>
    public void Reload() { Load(mLanguage ?? startingLanguage); }

    void Load(string language)
    {
        mLanguage = language;
        mDictionary = new Dictionary<string, string>();
        TextAsset asset = Resources.Load(Folder + language, typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            Debug.LogWarning("Localization: no file Resources/" + Folder + language);
            return;
        }
        foreach (string raw in asset.text.TrimStart('\uFEFF').Split('\n'))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("//")) continue;
            int eq = line.IndexOf('=');
            if (eq <= 0) continue;
            string key = line.Substring(0, eq).Trim();
            string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            mDictionary[key] = val;
        }
    }
}
