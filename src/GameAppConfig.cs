/// <summary>
/// Fixed settings of the app.
/// </summary>
public static class GameAppConfig
{
    public const string DreamloTopScoreLeaderboardId = "TopScore";

    public static string shareText = "Can you jump higher than me in Jump Ball?";
}
