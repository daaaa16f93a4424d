/*
 * Keeps the round's score and star count and mirrors them into two Text labels; stars are also
 * added to the player's stored total.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏主界面。
/// </summary>
public class GameHUD : MonoBehaviour 
{
    public int Score { get; private set; }
	public int Star { get; private set; }

    [SerializeField] private Text scoreText;
    [SerializeField] private Text starText;

    private void Start()
    {
        Score = 0;
        // Adding zero only refreshes the label.
        AddScore(0);
        Star = 0;
        AddStar(0);
    }

    public void AddScore(int scoreAddition)
    {
        Score += scoreAddition;
        // Score is clamped at zero, so a negative addition larger than the score leaves 0.
        if (Score < 0)
        {
            Score = 0;
        }

        scoreText.text = Score.ToString();
    }

    public void AddStar(int starAddition)
    {
        Star += starAddition;
        starText.text = Star.ToString();
        // Star is not clamped, and every addition, negative ones included, also goes to the stored
        // total.
        PlayerWarehouse.PlayerStars += starAddition;
    }
}
