using UnityEngine;

/// <summary>
/// Facts about this run of the game.
/// </summary>
public static class GameInfo
{
    private static int launchTimes;

    /// <summary>
    /// The number of this program start; the saved count goes up once, on the first read.
    /// </summary>
    public static int LaunchTimes
    {
        get
        {
            if (launchTimes == 0)
            {
                launchTimes = PlayerPrefs.GetInt("LaunchTimes", 0) + 1;
                PlayerPrefs.SetInt("LaunchTimes", launchTimes);
            }
            return launchTimes;
        }
    }
}
