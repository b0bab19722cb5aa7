// Stand-in for the game's iOS native device-info plugin wrapper (GetDeviceInfo, DInfo): answers with
// this machine's values: one id made on first use and kept in PlayerPrefs, and the OS version from
// System.Environment.
using System;
using UnityEngine;

/// <summary>One answer of the plugin.</summary>
public struct DInfo
{
    public string stringValue;
}

public static class GetDeviceInfo
{
    private const string IdKey = "GetDeviceInfo.DeviceId";

    /// <summary>1 when the OS version is 7.0 or later, else 0.</summary>
    public static int IsOsVersion70()
    {
        return Environment.OSVersion.Version.Major >= 7 ? 1 : 0;
    }

    /// <summary>This machine's id (32 hex digits), made once and kept in PlayerPrefs.</summary>
    public static string GetOSVersion70UUID()
    {
        string id = PlayerPrefs.GetString(IdKey, "");
        if (id.Length == 0)
        {
            id = Guid.NewGuid().ToString("N").ToUpperInvariant();
            PlayerPrefs.SetString(IdKey, id);
            PlayerPrefs.Save();
        }
        return id;
    }

    public static void GetiOSMACOrIDFA(ref DInfo info) { info.stringValue = GetOSVersion70UUID(); }
    public static void GetiOSIDFA(ref DInfo info) { info.stringValue = GetOSVersion70UUID(); }
    public static void GetiOSIDFV(ref DInfo info) { info.stringValue = GetOSVersion70UUID(); }
    public static void GetiOSOpenUDID(ref DInfo info) { info.stringValue = GetOSVersion70UUID(); }
}
