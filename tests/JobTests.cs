/*
 * Drives the scene through each player-facing flow and checks what shows: the home screen,
 * starting, charged jumps, scoring, game over with its countdown and buttons, the skin panel and
 * unlocking, alerts, language switching and a few helpers. Each test starts from the fresh scene
 * that the SceneTest constructor loads. It moves time forward with Engine.Run and holds or
 * releases input through Home, Play and Jump. It sends messages to objects by path, then reads
 * back texts, active flags, saved PlayerWarehouse values and lines counted in the captured console
 * log.
 */
using System.Collections;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of the game, each from the example's scene.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void HomeScreenPlacesTheBallOnTheFirstPlatform()
    {
        Home();
        // After Home's 1.5 s the ball rests at height 0.75 on the platform at the origin. The one
        // platform with a predecessor already waits at (6, 1, 0).
        Assert.Equal(new Vector3(0, 0.75f, 0), Game.player.transform.position);
        Assert.Equal(new Vector3(6, 1, 0), Object.FindObjectsOfType<Stance>().Single(s => s.prev != null).transform.position);
        Assert.Equal("Day", MainGameController.CachedStageName);
        Assert.False(Active("Canvas/HomePanel/BallzButton/Badge"));
        Assert.False(Active("Canvas/GameHUD"));
        // Logged counts matches in the whole console log, so exactly one banner display is
        // expected by this point.
        Assert.Equal(1, Logged("Ad banner shown"));
    }

    [Fact]
    public void StartingWaitsForTheBallThenShowsTheHud()
    {
        Engine.Run(0.1f);
        // StartGame is sent at 0.1 s, before the ball has landed, and the home panel is expected
        // to stay. Play then waits out Home and sends StartGame again.
        Send("Canvas/HomePanel", "StartGame");
        Assert.True(Active("Canvas/HomePanel"));
        Play();
        Assert.Null(GameObject.Find("Canvas/HomePanel"));
        Assert.Equal("0", TextOf("Canvas/GameHUD/Score"));
        Assert.True(Game.player.GetComponent<Playermovement>().enabled);
        // The banner is expected to close once, although StartGame was sent twice.
        Assert.Equal(1, Logged("Ad banner closed"));
    }

    [Fact]
    public void HoldingRaisesThePitchAndReleaseJumpsAcross()
    {
        Play();
        var audio = Game.player.GetComponent<AudioSource>();
        Engine.Hold(true);
        // Input stays held for 0.2 s in total. The Jump(0, 0.04) below only releases it and runs
        // 0.04 s more, so all the pitch and speed values come from that 0.2 s charge.
        Engine.Run(0.2f);
        Assert.True(audio.isPlaying);
        Assert.Equal(0.6f, audio.pitch, 3);
        Jump(0, 0.04f);
        Assert.False(audio.isPlaying);
        Assert.Equal(10, Game.player.GetComponent<Rigidbody>().velocity.x);
        Engine.Run(1);
        // One second after release the ball sits over the second platform: x 6, and y 1.75, which
        // is the platform's height 1 plus the same 0.75 offset seen on the home screen.
        Assert.Equal(6, Game.player.transform.position.x, 2);
        Assert.Equal(1.75f, Game.player.transform.position.y, 3);
    }

    [Fact]
    public void LandingsScoreWithARisingComboAndRaiseTheCamera()
    {
        Play();
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Jump(0.2f, 1);
        // The tapped-centre mesh is expected to turn half green after a 0.2 s hold and one more
        // second.
        Assert.Equal(0.5f, Object.FindObjectOfType<StanceCenterTappedAnim>().GetComponent<MeshRenderer>().material.color.g);
        Engine.Run(0.4f);
        Assert.Equal("+1", TextOf("ScoreTip(Clone)"));
        Assert.Equal(3, camera.position.y, 3);
        Engine.Run(0.6f);
        // The third platform appears back at x 0, 1.5 above the second (2.5 against 1), once 1.0 s
        // has passed since the check above.
        Assert.Equal(new Vector3(0, 2.5f, 0), Object.FindObjectsOfType<Stance>().Last().transform.position);
        Jump(0.3f);
        // A 0.3 s hold lands centred again, so the combo rises: 1 for the first landing plus 2 for
        // this one gives 3. An off-centre landing gives 1 + 1 in RuleTests.
        Assert.Equal(3, Game.gameHUD.Score);
    }

    [Fact]
    public void FallingEndsTheRoundOnceAndCountsDownToAReplay()
    {
        PlayerWarehouse.BestScoreRecord = 100;
        Play();
        Game.gameHUD.AddScore(7);
        // A 0.1 s hold is too short to reach the next platform, so after 1.5 s the round has ended
        // and the countdown reads 3.
        Jump(0.1f, 1.5f);
        Assert.Equal("3", TextOf("Canvas/GameOverPanel/ReplayTiming"));
        // The score text carries this round's 7 and the best of 100 in colour tags. Compare the
        // new-record form in RuleTests, which shows the score alone.
        Assert.Equal("<color=#029ED9>7</color><color=#07FF00FF>/</color><color=#FF4238FF>100</color>", TextOf("Canvas/GameOverPanel/Score"));
        Assert.False(Active("Canvas/GameOverPanel/NewRecord"));
        Engine.Run(4.5f);
        // After 4.5 s more the 7 has been added to the total exactly once and the best stays at
        // 100. The ball's movement is enabled again.
        Assert.Equal(7, PlayerWarehouse.PlayerTotalScore);
        Assert.Equal(100, PlayerWarehouse.BestScoreRecord);
        Assert.True(Game.player.GetComponent<Playermovement>().enabled);
    }

    [Fact]
    public void ReplayReloadsTheSceneToTheHomeScreen()
    {
        Play();
        var before = Game;
        Game.GameOver();
        Send("Canvas/GameOverPanel", "OnClickReplay");
        Engine.Run(0.02f);
        // MainGameController.Instance now refers to a different object, so the scene was loaded
        // again rather than reset in place.
        Assert.NotSame(before, Game);
        Assert.True(Active("Canvas/HomePanel"));
        Assert.False(Active("Canvas/GameOverPanel"));
    }

    [Fact]
    public void TappingThePanelStopsTheCountdown()
    {
        PlayerWarehouse.BestScoreRecord = 100;
        Play();
        Game.GameOver();
        Engine.Run(1);
        // The tap comes 1 s into the countdown. Running 4 s more would pass its end, so the null
        // text and the shown replay image prove that the countdown stopped.
        Send("Canvas/GameOverPanel", "OnClickPanel");
        Engine.Run(4);
        Assert.Null(TextOf("Canvas/GameOverPanel/ReplayTiming"));
        Assert.True(Active("Canvas/GameOverPanel/ReplayImage"));
    }

    [Fact]
    public void RankShowsTheTopScoreBoard()
    {
        Play();
        Game.gameHUD.AddScore(42);
        Game.GameOver();
        Send("Canvas/GameOverPanel", "OnClickRank");
        // The pattern allows other scores before the 42 in the logged TopScore line.
        Assert.Matches("Leaderboard TopScore: (.*, )?42", log.ToString());
    }

    [Fact]
    public void ShareWithTheRewardMarkGivesStarsAndAnAlert()
    {
        Play();
        Game.GameOver();
        // The reward mark is turned on by hand, because share and rate pay stars only while it is
        // active.
        Obj("Canvas/GameOverPanel/ShareButton/RewardMark").SetActive(true);
        Send("Canvas/GameOverPanel", "OnClickShare");
        Assert.Equal(1, Logged("shared with text: " + GameAppConfig.shareText));
        Assert.Equal(100, PlayerWarehouse.PlayerStars);
        Assert.Equal("Sharing Reward", TextOf("Canvas/AlertPanel/Panel/Title"));
        Send("Canvas/GameOverPanel", "OnClickShare");
        // A second share with the same panel leaves the stars at 100, so the reward is paid only
        // once.
        Assert.Equal(100, PlayerWarehouse.PlayerStars);
    }

    [Fact]
    public void RateWithTheRewardMarkGivesStarsAfterTwoSeconds()
    {
        Play();
        Game.GameOver();
        Obj("Canvas/GameOverPanel/RateButton/RewardMark").SetActive(true);
        Send("Canvas/GameOverPanel", "OnClickRate");
        Assert.True(RateShareHelper.Rated);
        // Rated is set at once, but the 100 stars and the alert showing "100" only arrive after 2
        // s.
        Assert.Equal(0, PlayerWarehouse.PlayerStars);
        Engine.Run(2);
        Assert.Equal(100, PlayerWarehouse.PlayerStars);
        Assert.Equal("100", TextOf("Canvas/AlertPanel/Panel/Tips"));
    }

    [Fact]
    public void HelpShowsTipsUntilAnyKey()
    {
        Play();
        Game.GameOver();
        Send("Canvas/GameOverPanel", "OnClickHelp");
        Engine.Run(0.1f);
        Assert.True(Active("Canvas/TipsPanel(Clone)"));
        // A short press and release here stands for any key and closes the tips panel.
        Jump(0.02f, 0.02f);
        Assert.Null(GameObject.Find("Canvas/TipsPanel(Clone)"));
    }

    [Fact]
    public void SkinPanelShowsTabsAndBringsTheBannerBack()
    {
        Home();
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Assert.Equal("Unlocked 1/4", TextOf("Canvas/SkinPanel/SkinText"));
        Assert.True(Active("Canvas/SkinPanel/Items/Balls/Red/Checked"));
        Send("Canvas/SkinPanel", "OnClickStages");
        Assert.Equal("Unlocked 1/3", TextOf("Canvas/SkinPanel/SkinText"));
        Assert.True(Active("Canvas/SkinPanel/NavStages/UnderLine"));
        Send("Canvas/SkinPanel", "ClosePanel");
        // ClosePanel is sent twice before the panel is expected to be inactive. The banner shows
        // again, making two displays counted since the scene loaded.
        Send("Canvas/SkinPanel", "ClosePanel");
        Assert.False(Active("Canvas/SkinPanel"));
        Assert.Equal(2, Logged("Ad banner shown"));
    }

    [Fact]
    public void ChosenSkinRebuildsTheBallAndStaysAfterReplay()
    {
        // With Blue unlocked before loading, the ball count reads 2/4. The choice is then expected
        // to survive a full scene reload.
        PlayerWarehouse.UnlockItemSkin("Blue");
        Home();
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Assert.Equal("Unlocked 2/4", TextOf("Canvas/SkinPanel/SkinText"));
        Send("Canvas/SkinPanel/Items/Balls/Blue", "OnClick");
        Engine.Run(0.1f);
        Assert.Equal("Blue(Clone)", Game.player.name);
        Assert.False(Active("Canvas/SkinPanel/Items/Balls/Red/Checked"));
        Engine.LoadScene(GameScene.Name);
        Home();
        Assert.Equal("Blue(Clone)", Game.player.name);
    }

    [Fact]
    public void LockedSkinsUnlockWithStarsOrAVideo()
    {
        PlayerWarehouse.PlayerStars = 60;
        Home();
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Send("Canvas/SkinPanel/Items/Balls/Blue", "OnClick");
        Assert.True(Active("Canvas/UnlockAlert/Panel/StarMark"));
        // Progress reads stars held against price, 60/50. The purchase leaves 60 − 50 = 10 stars.
        Assert.Equal("60/50", TextOf("Canvas/UnlockAlert/Panel/Progress"));
        Assert.Equal("Use 50 stars to unlock this skin", TextOf("Canvas/UnlockAlert/Panel/Tips"));
        Send("Canvas/UnlockAlert", "OnPurchase");
        Engine.Run(0.3f);
        Assert.Equal(10, PlayerWarehouse.PlayerStars);
        Assert.False(Active("Canvas/UnlockAlert"));
        Send("Canvas/SkinPanel/Items/Balls/Green", "OnClick");
        // Green is unlocked through the video path without spending stars, so the count stays at
        // 10.
        Send("Canvas/UnlockAlert", "OnPlayVideoAd");
        Engine.Run(0.3f);
        Assert.True(PlayerWarehouse.IsSkinUnlocked("Blue") && PlayerWarehouse.IsSkinUnlocked("Green"));
        Send("Canvas/SkinPanel/Items/Balls/Gold", "OnClick");
        // Gold uses another kind of lock, whose progress starts at 0 of 5. RuleTests opens it with
        // a best score of 5.
        Assert.Equal("0/5", TextOf("Canvas/UnlockAlert/Panel/Progress"));
    }

    [Fact]
    public void StarCountTextFollowsTheStars()
    {
        Game.gameHUD.AddStar(5);
        Assert.Equal("5", TextOf("Canvas/GameHUD/Stars"));
        Assert.Equal("5", TextOf("Canvas/StarCount"));
        PlayerWarehouse.PlayerStars = 7;
        // Setting PlayerWarehouse.PlayerStars directly also updates the StarCount text, not only
        // AddStar.
        Assert.Equal("7", TextOf("Canvas/StarCount"));
    }

    [Fact]
    public void AlertConfirmRunsTheCallbackOnceAndCloses()
    {
        int confirmed = 0;
        Game.alertPanel.ShowAlert(new Texture2D(8, 8), Vector3.one, "Title", "Tips", "OK", () => confirmed++);
        Assert.Equal("Tips", TextOf("Canvas/AlertPanel/Panel/Tips"));
        Engine.Run(0.3f);
        // After 0.3 s the panel has moved to its resting local position at zero.
        Assert.Equal(Vector3.zero, Obj("Canvas/AlertPanel/Panel").transform.localPosition);
        Send("Canvas/AlertPanel", "OnConfirm");
        Engine.Run(0.3f);
        // A second confirm after the alert has closed must not run the callback again.
        Game.alertPanel.OnConfirm();
        Assert.Equal(1, confirmed);
        Assert.False(Active("Canvas/AlertPanel"));
        // Closing also empties the item holder that the texture was shown in.
        Assert.Equal(0, Obj("Canvas/AlertPanel/Panel/Item").transform.childCount);
    }

    [Fact]
    public void LanguageButtonAndToggleChangeTheTexts()
    {
        Engine.Run(0.02f);
        Assert.Contains("Hello" + System.Environment.NewLine + "Goodbye", log.ToString());
        Obj("Canvas/Language").GetComponent<dfSetLanguage>().Language = "Klingon";
        // A language that the localization doesn't accept leaves English in place.
        Send("Canvas/Language", "OnMouseUp");
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        Obj("Canvas/Language").GetComponent<dfSetLanguage>().Language = "Chinese";
        Send("Canvas/Language", "OnMouseUp");
        Send("Canvas/HomePanel", "OnClickSkinPanel");
        Assert.Equal("已解锁 1/4", TextOf("Canvas/SkinPanel/SkinText"));
        // After Chinese is chosen the texts switch at once. The test then expects English at 3.1 s
        // and Chinese again 3 s later.
        Engine.Run(3.1f);
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        Engine.Run(3);
        Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
    }

    [Fact]
    public void BallzBadgeShowsItsSavedNumber()
    {
        var home = Game.homePanel;
        home.BallzBadgeNumber = 3;
        Assert.Equal("3", TextOf("Canvas/HomePanel/BallzButton/Badge/Text"));
        home.BallzBadgeNumber = 0;
        // A badge number of 0 hides the badge.
        Assert.False(Active("Canvas/HomePanel/BallzButton/Badge"));
        Engine.LoadScene(GameScene.Name);
        // The 0 set before the reload is what the fresh scene reads back.
        Assert.Equal(0, Game.homePanel.BallzBadgeNumber);
    }

    [Fact]
    public void DebugPanelIsDestroyedOnWakeButItsCallsWork()
    {
        Engine.Run(0.02f);
        Assert.Null(Object.FindObjectOfType<GodModePanel>());
        Assert.Null(GameObject.Find("Canvas/HomePanel/GodModeButton"));
        // The scene's own GodModePanel and its button are gone on wake. A new one made outside the
        // canvas still grants 100 stars and shares.
        var god = new GameObject("God", typeof(GodModePanel)).GetComponent<GodModePanel>();
        god.AddMoney100();
        god.TestShareScreenshot();
        Assert.Equal(100, PlayerWarehouse.PlayerStars);
        Assert.Equal(1, Logged("shared with text: " + GameAppConfig.shareText));
    }

    [Fact]
    public void CoroutineManagerAndEventCallbackRun()
    {
        bool ran = false;
        I2.CoroutineManager.Start(Routine(() => ran = true));
        Engine.Run(0.04f);
        Assert.True(ran);
        // EventCallback is expected to call the named method on Target, which here opens the skin
        // panel.
        new EventCallback { Target = Game.homePanel, MethodName = "OnClickSkinPanel" }.Execute();
        Assert.True(Active("Canvas/SkinPanel"));
    }

    /// <summary>
    /// Waits one frame before running the callback, so it only runs if the coroutine is really
    /// advanced by frames.
    /// </summary>
    static IEnumerator Routine(System.Action done)
    {
        yield return null;
        done();
    }
}
