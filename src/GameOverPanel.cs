/*
 * Runs the game over screen. ShowPanel hides the HUD, formats the score, starts a 3.8 second auto
 * replay countdown unless there is a new record, and shows an ad 0.2 seconds later. Update counts
 * the timer down; when it passes zero, HomePanel.autoStart is set and the scene reloads, so the
 * next game begins at once. A shown interstitial ad disables this component, which pauses the
 * countdown until the ad's closed event re-enables it. Share and rate buttons can grant reward
 * stars, announced through the main controller's alert panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// 游戏结束面板。
/// </summary>
public class GameOverPanel : MonoBehaviour
{
    public GameObject tipsPanelPrefab;

    public Button rankButton;
    public Button replayButton;
    public Button shareButton;
    public Button rateButton;

    public Text replayTimingText;
    public Image replayImage;

    public Text newRecordLabel;

    public Texture2D starTexture;
    public Button mask;
    public Text scoreText;

    public GameObject shareRewardMark;
    public GameObject rateRewardMark;
    public int rateShareRewardStars = 100;

    /// <summary>
    /// Stored player flag; set whenever a new record is shown and cleared after a successful share
    /// reward.
    /// </summary>
    public bool IsNewRecordRewardAvailable
    {
        get { return PlayerSettingRW.GetPlayerBoolValue("IsNewRecordRewardAvailable", false); }
        set { PlayerSettingRW.SetPlayerValue("IsNewRecordRewardAvailable", value); }
    }

    /// <summary>
    /// Seconds left before auto replay; zero or below means no countdown is running.
    /// </summary>
    float replayTiming = -1;

    void Update()
    {
        UpdateReplay();
    }

    void UpdateReplay()
    {
        // Starting at 3.8, the label shows 3, 2, 1 and 0 as the value falls; once it drops below
        // zero the scene reloads with autoStart set.
        if (replayTiming > 0)
        {
            replayTiming -= Time.deltaTime;
            if (replayTiming < 0)
            {
                HomePanel.autoStart = true;
                OnClickReplay();
            }
            else
            {
                // The value is truncated, so 0.9 shows "0".
                replayTimingText.text = ((int)replayTiming).ToString();
            }
        }
        else
        {
            replayTimingText.text = null;
        }
    }

    private void OnInsertTypeAdClosed(InsertTypeAdHub sender, object adSender)
    {
        // Unsubscribes itself, so each ad shown runs this handler once.
        AdManager.Instance.GetInsertTypeAdHub().onInsertTypeAdClosed -= OnInsertTypeAdClosed;
        // The countdown resumes only if it was still pending when the ad appeared.
        if (replayTiming > 0)
        {
            enabled = true;
        }
    }

    /// <summary>
    /// Static, so the time of the last shown ad carries across scene reloads.
    /// </summary>
    static DateTime adTime = DateTime.Now;

    private void TryShowAd()
    {
        AdManager.Instance.ShowAdmobBanner(AdPosition.Bottom);
        bool adShowed = false;
        // More than five minutes since the last shown ad passes the arguments (1, 2); otherwise
        // (6, 3).
        if (DateTime.Now - adTime > TimeSpan.FromMinutes(5))
        {
            adShowed = AdManager.Instance.ShowNormalInsertAd(1, 2);
        }
        else
        {
            adShowed = AdManager.Instance.ShowNormalInsertAd(6, 3);
        }
        if (adShowed)
        {
            // Disabling stops Update, freezing the replay countdown until the ad closed handler
            // runs.
            enabled = false;
            adTime = DateTime.Now;
            AdManager.Instance.GetInsertTypeAdHub().onInsertTypeAdClosed += OnInsertTypeAdClosed;
        }
    }

    public void ShowPanel(bool newRecord)
    {
        // The reward marks are switched off, so both start hidden.
        bool rewardMarksEnabled = false;

        if (newRecord)
        {
            IsNewRecordRewardAvailable = true;
        }
        rateRewardMark.SetActive(rewardMarksEnabled && !RateShareHelper.Rated);
        shareRewardMark.SetActive(rewardMarksEnabled && IsNewRecordRewardAvailable);

        MainGameController mainController = MainGameController.Instance;
        mainController.gameHUD.gameObject.SetActive(false);
        // With a new record of at least 100, only the best score is shown, in red; otherwise it is
        // current score over best, with the best shown as at least 100, so a score of 42 with a
        // best of 60 reads 42/100.
        if (newRecord && PlayerWarehouse.BestScoreRecord >= 100)
        {
            scoreText.text = string.Format("<color=#FF4238FF>{0}</color>", PlayerWarehouse.BestScoreRecord);
        }
        else
        {
            scoreText.text = string.Format("<color=#029ED9>{0}</color><color=#07FF00FF>/</color><color=#FF4238FF>{1}</color>", mainController.gameHUD.Score, Math.Max(PlayerWarehouse.BestScoreRecord, 100));
        }
        newRecordLabel.gameObject.SetActive(newRecord);

        // A new record gets no countdown and shows the replay button; otherwise 3.8 seconds are
        // set and the mask is shown.
        replayTiming = newRecord ? -1 : 3.8f;
        replayTimingText.text = newRecord ? null : ((int)replayTiming).ToString();
        replayImage.gameObject.SetActive(newRecord);
        replayTimingText.text = null;

        enabled = true;
        gameObject.SetActive(true);
        // OnClickPanel later cancels the countdown and hides this mask again.
        mask.gameObject.SetActive(!newRecord);

        this.DelayInvoke(0.2f, () => { TryShowAd(); });
    }

    public void OnClickRank()
    {
        DreamloSocialPlatform.Instance.ShowLeaderboardUI(GameAppConfig.DreamloTopScoreLeaderboardId);
    }

    public void OnClickShare()
    {
        // The reward is only set up while the mark is visible; hiding it first stops a second
        // share from subscribing again.
        if (shareRewardMark.activeSelf)
        {
            shareRewardMark.SetActive(false);
            RateShareHelper.onShareCompleted += OnShareCompleted;
        }

        RateShareHelper.ShareScreenshot(GameAppConfig.shareText);
    }

    public void OnClickReplay()
    {
        AudioManager.StopBGM();
        // Reloading the scene that holds this panel starts over from the home panel.
        SceneManager.LoadScene(gameObject.scene.name);
    }

    public void OnClickRate()
    {
        // The rate reward is granted 2 seconds after the rate page is opened, and only while the
        // mark was visible.
        if (rateRewardMark.activeSelf)
        {
            rateRewardMark.SetActive(false);
            this.DelayInvoke(2f, () => { ShowGotStarRewards(I2LocalizationStringExtension.GetLocalizedString("RateUsRewards"), rateShareRewardStars); });
        }
        RateShareHelper.OpenRatePage();
    }

    public void OnClickPanel()
    {
        // Cancels auto replay: stops Update, clears the countdown and shows the manual replay
        // button.
        enabled = false;

        replayTiming = -1;
        replayImage.gameObject.SetActive(true);
        replayTimingText.text = null;
        mask.gameObject.SetActive(false);
    }

    public void OnClickHelp()
    {
        TipsPanel.GetPanel(tipsPanelPrefab, FindObjectOfType<Canvas>()).ShowPanel();
    }

    private void OnDestroy()
    {
        // Removes the share handler in case the panel is destroyed before sharing reports back.
        RateShareHelper.onShareCompleted -= OnShareCompleted;
    }

    private void OnShareCompleted(bool succeeded, object args)
    {
        // One-shot handler: it removes itself on the first report, success or not.
        RateShareHelper.onShareCompleted -= OnShareCompleted;
        if (succeeded)
        {
            ShowGotStarRewards(I2LocalizationStringExtension.GetLocalizedString("ShareAppRewards"), rateShareRewardStars);
            IsNewRecordRewardAvailable = false;
        }
    }

    private void ShowGotStarRewards(string title, int stars)
    {
        // Stars are added first; the alert then shows the star texture at 0.8 scale with the
        // amount and no confirm callback.
        PlayerWarehouse.PlayerStars += stars;
        MainGameController.Instance.alertPanel.ShowAlert(starTexture, Vector3.one * 0.8f, title, stars.ToString(), I2LocalizationStringExtension.GetLocalizedString("OK"), null);
    }
}
