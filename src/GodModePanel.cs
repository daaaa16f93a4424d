/*
 * Test helpers that unlock every skin item under the skin panel's ball and stage contents, add 100
 * stars, share a screenshot, or hide this panel.
 */
using UnityEngine;

public class GodModePanel : MonoBehaviour
{
    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    public void UnlockAllSkins()
    {
        foreach (var skin in MainGameController.Instance.homePanel.skinPanel.ballsContent.GetComponentsInChildren<GameSkinItemBase>())
        {
            // Only the field is set; Refresh is not called and nothing is written to the
            // warehouse.
            skin.lockState = GameSkinItemBase.LockState.Unlocked;
        }
        foreach (var skin in MainGameController.Instance.homePanel.skinPanel.stagesContent.GetComponentsInChildren<GameSkinItemBase>())
        {
            skin.lockState = GameSkinItemBase.LockState.Unlocked;
        }
    }

    public void AddMoney100()
    {
        PlayerWarehouse.PlayerStars += 100;
    }

    /// <summary>
    /// 分享截屏。
    /// </summary>
    public void TestShareScreenshot()
    {
        RateShareHelper.ShareScreenshot(GameAppConfig.shareText);
    }
}
