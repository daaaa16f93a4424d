using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Places the stage and the ball, starts the round and ends it.
/// </summary>
public class MainGameController : GameController
{
    public GameHUD gameHUD;
    public AlertPanel alertPanel;
    public UnlockAlert unlockAlert;
    public HomePanel homePanel;
    public GameOverPanel gameOverPanel;
    public GameObject scoreTipPrefab;

    public static new MainGameController Instance => (MainGameController)GameController.Instance;

    /// <summary>
    /// The x halfway between the two platform columns, at 0 and 6.
    /// </summary>
    public float MidX { get { return 3f; } }

    public Stage Stage { get; private set; }

    /// <summary>
    /// The last chosen ball and stage prefab names, kept across replays.
    /// </summary>
    public static string CachedPlayerName
    {
        get { return PlayerSettingRW.GetPlayerStringValue("CachedPlayerName", null); }
        set { PlayerSettingRW.SetPlayerValue("CachedPlayerName", value); }
    }

    public static string CachedStageName
    {
        get { return PlayerSettingRW.GetPlayerStringValue("CachedStageName", null); }
        set { PlayerSettingRW.SetPlayerValue("CachedStageName", value); }
    }

    /// <summary>
    /// Replaces the stage; a null prefab means the saved stage, or else the first stage skin.
    /// </summary>
    public void PrepareStage(GameObject prefab)
    {
        if (prefab == null)
        {
            var skin = homePanel.skinPanel.GetStageSkin(CachedStageName);
            prefab = (skin != null ? skin : homePanel.skinPanel.StageSkins[0]).SkinPrefab;
        }
        if (Stage != null)
        {
            Destroy(Stage.gameObject);
        }
        Stage = Instantiate(prefab).GetComponent<Stage>();
        CachedStageName = prefab.name;
        Stage.BroadcastMessage("OnSpawn");
        // A ball already placed is placed again on the new stage.
        if (player != null)
        {
            PreparePlayer(null);
        }
    }

    /// <summary>
    /// Replaces the ball, 2 units above the stage's first platform so it drops onto it; a null
    /// prefab means the saved ball, or else the first ball skin.
    /// </summary>
    public void PreparePlayer(GameObject prefab)
    {
        if (prefab == null)
        {
            var skin = homePanel.skinPanel.GetPlayerSkin(CachedPlayerName);
            prefab = (skin != null ? skin : homePanel.skinPanel.BallSkins[0]).SkinPrefab;
        }
        if (player != null)
        {
            Destroy(player);
        }
        player = Instantiate(prefab);
        CachedPlayerName = prefab.name;
        player.transform.position = Stage.GetComponentInChildren<Stance>().transform.position + Vector3.up * 2;
        player.BroadcastMessage("OnSpawn");
    }

    public void Play()
    {
        gameHUD.gameObject.SetActive(true);
        player.GetComponent<Playermovement>().enabled = true;
    }

    public override void GameOver()
    {
        int score = gameHUD.Score;
        bool newRecord = score > PlayerWarehouse.BestScoreRecord;
        if (newRecord)
        {
            PlayerWarehouse.BestScoreRecord = score;
        }
        PlayerWarehouse.PlayerTotalScore += score;
        DreamloSocialPlatform.Instance.ReportScore(score, GameAppConfig.DreamloTopScoreLeaderboardId);
        gameOverPanel.ShowPanel(newRecord);
    }

    /// <summary>
    /// Shows "+score" at the position, rising 1 unit over 0.5 seconds, then removes it.
    /// </summary>
    public void ShowScoreTips(Vector3 position, int score)
    {
        var tip = Instantiate(scoreTipPrefab);
        tip.transform.position = position;
        tip.GetComponentInChildren<Text>().text = "+" + score;
        tip.transform.DOMove(position + Vector3.up, 0.5f).onComplete = () => Destroy(tip);
    }
}
