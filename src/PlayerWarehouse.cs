/// <summary>
/// The player's saved stars, scores and unlocked skins.
/// </summary>
public static class PlayerWarehouse
{
    public static int PlayerStars
    {
        // Stars go through PlayerAssetsCenter, so setting them raises playerAssetChanged; the
        // score setters raise no event.
        get { return PlayerAssetsCenter.Instance.GetAsset("PlayerStars"); }
        set { PlayerAssetsCenter.Instance.SetAsset("PlayerStars", value); }
    }

    public static int BestScoreRecord
    {
        get { return PlayerSettingRW.GetPlayerIntValue("BestScoreRecord", 0); }
        set { PlayerSettingRW.SetPlayerValue("BestScoreRecord", value); }
    }

    public static int PlayerTotalScore
    {
        get { return PlayerSettingRW.GetPlayerIntValue("PlayerTotalScore", 0); }
        set { PlayerSettingRW.SetPlayerValue("PlayerTotalScore", value); }
    }

    /// <summary>
    /// The key is "SkinUnlocked." plus the name. Unlocking is one-way, since no method here clears
    /// the key.
    /// </summary>
    public static bool IsSkinUnlocked(string name) => PlayerSettingRW.GetPlayerBoolValue("SkinUnlocked." + name, false);

    public static void UnlockItemSkin(string name) => PlayerSettingRW.SetPlayerValue("SkinUnlocked." + name, true);
}
