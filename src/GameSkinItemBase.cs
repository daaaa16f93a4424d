/*
 * A skin item that loads its skin prefab from Resources on first use, tracks how it is locked, and
 * toggles the child labels ADLabel, StarLabel and LockedLabel. Refresh sends OnRefresh, which also
 * turns score locks into Unlocked once the best round score or total score reaches lockInfo read
 * as an integer. A click selects an unlocked item, or opens the unlock alert with the first child
 * tagged SkinItemView. The unlock callback marks the item unlocked, records its skin name in the
 * warehouse and refreshes the labels.
 */
using System.Linq;
using UnityEngine;

public class GameSkinItemBase : MonoBehaviour
{
    private GameObject skinPrefab;

    [SerializeField]
    private string skinPrefabResPath;
    public LockState lockState;
    public string lockInfo;

    public string SkinName
    {
        // The skin name is the prefab asset's name, or null when nothing loads.
        get { return SkinPrefab == null ? null : SkinPrefab.name; }
    }

    public GameObject SkinPrefab
    {
        get
        {
            // The loaded prefab is cached; if the load returns null, it is tried again on the next
            // access.
            if(skinPrefab == null && skinPrefabResPath != null)
            {
                skinPrefab = Resources.Load<GameObject>(skinPrefabResPath);
            }
            return skinPrefab;
        }
    }

    public void SetLockState(LockState newState)
    {
        lockState = newState;
        Refresh();
    }

    public void Refresh()
    {
        // SendMessage calls OnRefresh on every component of this object, so a subclass on the same
        // object can add its own handler.
        SendMessage("OnRefresh");
    }

    void OnRefresh()
    {
        SetLabel("ADLabel", lockState == LockState.VideoAd);
        SetLabel("StarLabel", lockState == LockState.Money);
        // With lockInfo "50" and a best score of 60 the item unlocks; int.Parse throws if lockInfo
        // is not an integer.
        if (lockState == LockState.RoundTopScore && PlayerWarehouse.BestScoreRecord >= int.Parse(lockInfo))
        {
            SetLabel("LockedLabel", false);
            lockState = LockState.Unlocked;
        }
        else if (lockState == LockState.TotalScore && PlayerWarehouse.PlayerTotalScore >= int.Parse(lockInfo))
        {
            SetLabel("LockedLabel", false);
            lockState = LockState.Unlocked;
        }
        else 
        {
            // The locked label shows for score locks not yet reached; Money and VideoAd show their
            // own labels instead.
            SetLabel("LockedLabel", !new[] { LockState.Money, LockState.VideoAd, LockState.Unlocked }.Contains(lockState));
        }
    }

    void SetLabel(string labelName, bool active)
    {
        // Only a direct child with this name is found; a missing label is skipped.
        Transform label = transform.Find(labelName);
        if (label != null)
        {
            label.gameObject.SetActive(active);
        }
    }

    protected void OnClickSkinItem(SkinItem item)
    {
        if (lockState == LockState.Unlocked)
        {
            item.Selected = true;
        }
        else
        {
            // Only the first child tagged SkinItemView is handed to the unlock alert.
            for (int i = 0; i < transform.childCount; i++)
            {
                var childView = transform.GetChild(i);
                if (childView.CompareTag("SkinItemView"))
                {
                    MainGameController.Instance.unlockAlert.ShowAlert(childView.gameObject, lockState, lockInfo, OnUnlockSkinItem);
                    return;
                }
            }
            Debug.LogWarning("Need set item tag \"SkinItemView\"");
        }
    }

    void OnUnlockSkinItem()
    {
        lockState = LockState.Unlocked;
        PlayerWarehouse.UnlockItemSkin(SkinName);
        Refresh();
    }

    public enum LockState
    {
        Unlocked,       // 已解锁
        RoundTopScore,  // 一局游戏的最高分数
        VideoAd,    // 视频广告
        Money,      // 计钱
        TotalScore,     // 玩家总积分
    }
}
