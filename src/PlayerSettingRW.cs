/*
 * Thin typed wrappers over PlayerPrefs, where the default applies when the key is missing.
 */
using UnityEngine;

/// <summary>
/// Reads and writes the player's settings, saved through PlayerPrefs.
/// </summary>
public static class PlayerSettingRW
{
    /// <summary>
    /// Bools are stored as 1 or 0, and any nonzero stored int reads as true.
    /// </summary>
    public static bool GetPlayerBoolValue(string key, bool def) => PlayerPrefs.GetInt(key, def ? 1 : 0) != 0;

    public static int GetPlayerIntValue(string key, int def) => PlayerPrefs.GetInt(key, def);

    public static string GetPlayerStringValue(string key, string def) => PlayerPrefs.GetString(key, def);

    public static void SetPlayerValue(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);

    public static void SetPlayerValue(string key, int value) => PlayerPrefs.SetInt(key, value);

    public static void SetPlayerValue(string key, string value) => PlayerPrefs.SetString(key, value);
}
