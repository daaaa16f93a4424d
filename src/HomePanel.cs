/*
 * Runs the home screen. Start closes the skin panel, shows the stored badge, prepares the stage
 * and, after a delay, the player. If autoStart was set by the game over panel, the menu buttons
 * are hidden and the game starts after 0.5 seconds; otherwise the bottom banner is shown.
 * StartGame counts the game, destroys this panel and tells the main controller to play.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏首页。
/// </summary>
public class HomePanel : MonoBehaviour 
{
    /// <summary>
    /// Static, so it survives the scene reload; Start reads it and then resets it to false.
    /// </summary>
    public static bool autoStart;

    public GameObject tipsPanelPrefab;

    public GameObject startButton;
    public GameObject topButtons;
    public GameObject bottomButtons;
    public GameObject ballzButton;
    public SkinPanel skinPanel;

    [SerializeField]
    private Button godmodeButton;
    [SerializeField]
    private GodModePanel godModePanel;

    /// <summary>
    /// Stored badge count; the setter also shows the Badge child of ballzButton with the number
    /// when above zero and hides it otherwise.
    /// </summary>
    public int BallzBadgeNumber
    {
        get { return PlayerSettingRW.GetPlayerIntValue("HomeBallzBadge", 0); }
        set
        {
            PlayerSettingRW.SetPlayerValue("HomeBallzBadge", value);
            var badge = ballzButton.transform.Find("Badge");
            if (value > 0)
            {
                badge.gameObject.SetActive(true);
                badge.Find("Text").GetComponent<Text>().text = value.ToString();
            }
            else
            {
                badge.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The god mode button and panel are destroyed on wake, so neither appears.
    /// </summary>
    void Awake()
    {
        godmodeButton.gameObject.SetActive(false);
        Destroy(godModePanel.gameObject);
        Destroy(godmodeButton.gameObject);
    }

	void Start()
    {
        skinPanel.ClosePanel();

        // Assigning the value to itself runs the setter, so the badge shows the stored count.
        BallzBadgeNumber = BallzBadgeNumber;

        startButton.SetActive(!autoStart);
        topButtons.SetActive(!autoStart);
        bottomButtons.SetActive(!autoStart);

        var mainGame = MainGameController.Instance;
        mainGame.gameHUD.gameObject.SetActive(false);
        mainGame.PrepareStage(null);
		if(autoStart)
        {
            mainGame.PreparePlayer(null);
            this.DelayInvoke(0.5f, () => { StartGame(); });
		}
        else
        {
            // The player is prepared 0.2 seconds later, together with the bottom banner.
            this.DelayInvoke(0.2f, () => { mainGame.PreparePlayer(null); AdManager.Instance.ShowAdmobBanner(GoogleMobileAds.Api.AdPosition.Bottom); });
        }
        autoStart = false;
	}

    /// <summary>
    /// Static count of games started; it is not reset by scene reloads.
    /// </summary>
    public static int startedGames = 0;

	public void OnClickSkinPanel()    
	{ 
		// The banner is closed while the skin panel is open; the callback passed to ShowPanel
		// shows it again.
		skinPanel.ShowPanel(()=>
		{
            AdManager.Instance.ShowAdmobBanner(GoogleMobileAds.Api.AdPosition.Bottom);
		});
		AdManager.Instance.CloseAdmobBanner ();
	}

    public void StartGame()
    {
        // Nothing happens until GameController has a player, so a start before one exists is
        // ignored.
        if (GameController.Instance.player != null)
        {
            startedGames++;
            enabled = false;
            // The panel destroys itself; the next scene load creates a new one.
            Destroy(gameObject);
            // 只是第一次的引导关
            if (startedGames == 1 && GameInfo.LaunchTimes == 1)
            {
                MainGameController.Instance.Play();
            }
            else
            {
                MainGameController.Instance.Play();
            }
            AdManager.Instance.CloseAdmobBanner();
        }
    }
}
