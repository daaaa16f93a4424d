// Stand-in for the online leaderboard server: boards are kept in memory and printed to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Leaderboards by board id.
/// </summary>
public class DreamloSocialPlatform
{
    public static DreamloSocialPlatform Instance { get; } = new DreamloSocialPlatform();

    private readonly Dictionary<string, List<int>> boards = new Dictionary<string, List<int>>();

    public void ReportScore(int score, string boardId)
    {
        if (!boards.ContainsKey(boardId))
        {
            boards[boardId] = new List<int>();
        }
        boards[boardId].Add(score);
    }

    public void ShowLeaderboardUI(string boardId)
    {
        var scores = boards.GetValueOrDefault(boardId, new List<int>()).OrderByDescending(s => s);
        Debug.Log("Leaderboard " + boardId + ": " + string.Join(", ", scores));
    }
}
