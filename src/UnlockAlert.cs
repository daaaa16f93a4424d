/*
 * Popup showing how a locked skin can be unlocked. ShowAlert stores the lock type, its info string
 * and an unlock callback, places a copy of the skin prefab on the alert's layer, slides the panel
 * up from below, and fills marks, buttons and texts for that lock type. The purchase and
 * rewarded-video paths run the callback and then OnClose. OnClose slides the panel down and, when
 * the tween ends, drops the callback, destroys the copy and hides the alert.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UnlockAlert : MonoBehaviour {

    [SerializeField]
    private Transform panel;
    [SerializeField]
    private Transform skinContainer;
    [SerializeField]
    private Text tipsText;
    [SerializeField]
    private Text progressTipsText;

    private GameSkinItemBase.LockState lockState;
    private string lockInfo;
    private GameObject skin;
    private System.Action unlockCallback;

    public void ShowAlert(GameObject skinPrefab, GameSkinItemBase.LockState lockState, string lockInfo, System.Action unlockCallback) {
        this.unlockCallback = unlockCallback;
        gameObject.SetActive(true);
        this.lockState = lockState;
        this.lockInfo = lockInfo;
        skin = Instantiate(skinPrefab, skinContainer);
        // The copy and all its children take the alert's layer, so they render together with the
        // alert.
        skin.layer = gameObject.layer;
        foreach (var t in skin.GetComponentsInChildren<Transform>()) {
            t.gameObject.layer = gameObject.layer;
        }
        // The panel starts 600 units below its local origin and tweens up to it over 0.2 seconds.
        panel.transform.localPosition = Vector3.down * 600f;
        panel.DOLocalMove(Vector3.zero, 0.2f);
        Refresh();
    }

    private void Refresh() {
        // Lock types with no case here, such as Unlocked, leave marks, buttons and texts as they
        // were.
        switch (lockState) {
            case GameSkinItemBase.LockState.Money:
                RefreshMoneyType();
                break;
            case GameSkinItemBase.LockState.RoundTopScore:
                RefreshRoundTopScoreType();
                break;
            case GameSkinItemBase.LockState.TotalScore:
                RefreshTotalScoreType();
                break;
            case GameSkinItemBase.LockState.VideoAd:
                RefreshVideoAdType();
                break;
        }
    }

    private void RefreshVideoAdType() {
        ShowMark("AdMark");
        var button = ShowButton("PlayVideoAdButton");
        // The label reflects whether a reward video was loaded when the alert opened, since
        // Refresh runs only from ShowAlert.
        var text = AdManager.Instance.GetInsertTypeAdHub().IsRewardVideoLoaded ? "PlayVideoAd" : "VideoAdLoading";
        button.GetComponentInChildren<Text>().SetLocalizedTerm(text);
        tipsText.SetLocalizedTerm("PlayVideoUnlockSkin");
        progressTipsText.text = null;

    }

    private void RefreshTotalScoreType() {
        ShowMark("LockMark");
        ShowButton("OKButton");
        // lockInfo must be an integer string, or int.Parse throws. For example, a total of 1200
        // and lockInfo "5000" show "1200/5000".
        var score = int.Parse(lockInfo);
        progressTipsText.text = string.Format("{0}/{1}", PlayerWarehouse.PlayerTotalScore, score);
        tipsText.SetLocalizedTerm("GetTotalScoreXUnlockSkin", "SCORE", score);
    }

    private void RefreshRoundTopScoreType() {
        var score = int.Parse(lockInfo);
        ShowMark("LockMark");
        ShowButton("OKButton");
        progressTipsText.text = string.Format("{0}/{1}", PlayerWarehouse.BestScoreRecord, score);
        tipsText.SetLocalizedTerm("GetRoundTopScoreXUnlockSkin", "SCORE", score);
    }

    private void RefreshMoneyType() {
        var price = int.Parse(lockInfo);
        ShowMark("StarMark");
        var button = ShowButton("PurchaseButton");
        // The button is enabled only when stars cover the price. For example, 30 stars and a price
        // of 50 disable it and show "30/50".
        button.interactable = PlayerWarehouse.PlayerStars >= price;
        progressTipsText.text = string.Format("{0}/{1}", PlayerWarehouse.PlayerStars, price);
        button.GetComponentInChildren<Text>().text = price.ToString();
        tipsText.SetLocalizedTerm("UseXStarUnlockSkin", "STAR", price);
    }

    private void ShowMark(string mark) {
        // A matching name leaves exactly one mark active, and a name not in the list hides all
        // three.
        string[] ms = { "AdMark", "StarMark", "LockMark" };
        foreach (var m in ms) {
            panel.Find(m).gameObject.SetActive(mark == m);
        }
    }

    /// <summary>
    /// Hides every button except the named one and returns it, or returns null if the name is not
    /// one of the three.
    /// </summary>
    private Button ShowButton(string button) {
        Button ret = null;
        string[] btn = { "OKButton", "PlayVideoAdButton", "PurchaseButton" };
        foreach (var b in btn) {
            var btnObj = panel.Find(b).gameObject.GetComponent<Button>();
            btnObj.gameObject.SetActive(b == button);
            if (b == button) {
                ret = btnObj;
            }
        }
        return ret;
    }

    public void OnPlayVideoAd() {
        var insertTypeHub = AdManager.Instance.GetInsertTypeAdHub();
        // Subscribing before the play call lets a reward raised during it reach this alert. If the
        // call returns false, the handler is removed so it cannot fire later.
        insertTypeHub.onVideoAdRewarded += OnVideoAdRewarded;
        if (!insertTypeHub.PlayRewardAdVideo()) {
            insertTypeHub.onVideoAdRewarded -= OnVideoAdRewarded;
        }
    }

    private void OnVideoAdRewarded(InsertTypeAdHub sender, object adSender) {
        // Unsubscribing first keeps a later reward from another video from unlocking this skin
        // again.
        sender.onVideoAdRewarded -= OnVideoAdRewarded;
        unlockCallback.Invoke();
        OnClose();
    }

    public void OnPurchase() {
        var price = int.Parse(lockInfo);
        // Stars are deducted only when they cover the price, so a click with too few does nothing.
        if (PlayerWarehouse.PlayerStars >= price) {
            PlayerWarehouse.PlayerStars -= price;
            unlockCallback.Invoke();
            OnClose();
        }
    }

    public void OnClose() {
        // Cleanup waits for the slide-down tween to finish, so until then the callback and the
        // skin copy still exist.
        panel.DOLocalMove(Vector3.down * 600f, 0.2f).onComplete = () => {
            unlockCallback = null;
            Destroy(skin);
            gameObject.SetActive(false);
        };
    }
}
