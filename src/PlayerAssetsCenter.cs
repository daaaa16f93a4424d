using System;
using UnityEngine;

/// <summary>
/// The player's assets by name, saved through PlayerPrefs under that name.
/// </summary>
public class PlayerAssetsCenter
{
    public static PlayerAssetsCenter Instance { get; } = new PlayerAssetsCenter();

    /// <summary>
    /// Raised on each SetAsset with the sender, asset name, old value and new value.
    /// </summary>
    public static event Action<PlayerAssetsCenter, string, int, int> playerAssetChanged;

    public int GetAsset(string name) => PlayerPrefs.GetInt(name, 0);

    public void SetAsset(string name, int value)
    {
        int origin = GetAsset(name);
        PlayerPrefs.SetInt(name, value);
        playerAssetChanged?.Invoke(this, name, origin, value);
    }
}
