// Stand-in for the store's rate page and the device's share sheet: both are only logged.
using System;
using UnityEngine;

/// <summary>
/// Opens the rate page and shares a screenshot of the game.
/// </summary>
public static class RateShareHelper
{
    public static bool Rated;

    public static event Action<bool, object> onShareCompleted;

    public static void OpenRatePage()
    {
        Debug.Log("Rate page opened");
        Rated = true;
    }

    public static void ShareScreenshot(string text)
    {
        Debug.Log("Screenshot shared with text: " + text);
        onShareCompleted?.Invoke(true, null);
    }
}
