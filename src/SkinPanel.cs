/*
 * Skin selection panel with a balls tab and a stages tab, each a container of GameSkinItemBase
 * children. ShowPanel opens the balls tab and stores a close callback. Each tab switch sets the
 * underlines and container visibility, then UpdateProgress refreshes lock states, checks the skin
 * matching the cached player or stage name, and shows an unlocked/total count. ClosePanel hides
 * the panel and runs the stored callback once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinPanel : MonoBehaviour {

	public GameObject navBalls;
	public GameObject navStages;

	public GameObject ballsContent;
	public GameObject stagesContent;

    public GameObject skinItemsContent;

    /// <summary>
    /// Passing true includes skins on inactive objects, so name lookups work whichever tab is
    /// showing.
    /// </summary>
    public GameSkinItemBase[] BallSkins {
        get {
            return ballsContent.GetComponentsInChildren<GameSkinItemBase>(true);
        }
    }

    public GameSkinItemBase[] StageSkins {
        get {
            return stagesContent.GetComponentsInChildren<GameSkinItemBase>(true);
        }
    }

    public Text skinText;

    void Awake() {
        stagesContent.gameObject.SetActive( true );
        ballsContent.gameObject.SetActive( true );
	}

	public void OnClickBalls() {
		SetNavButton(navBalls, true);
		SetNavButton(navStages, false);
		stagesContent.gameObject.SetActive( false );
		ballsContent.gameObject.SetActive ( true );
        UpdateProgress(MainGameController.CachedPlayerName);
	}

    /// <summary>
    /// Returns the first stage skin whose SkinName equals name, or null if none matches.
    /// </summary>
    public GameSkinItemBase GetStageSkin(string name) {
        foreach (var skin in StageSkins) {
            if (name == skin.SkinName) {
                return skin;
            }
        }
        return null;
    }

    public GameSkinItemBase GetPlayerSkin(string name) {
        foreach (var skin in BallSkins) {
            if (name == skin.SkinName) {
                return skin;
            }
        }
        return null;
    }

    public void OnClickStages() {
		SetNavButton(navStages, true);
		SetNavButton(navBalls, false);	
		stagesContent.gameObject.SetActive( true );
		ballsContent.gameObject.SetActive ( false );
        UpdateProgress(MainGameController.CachedStageName);
    }

	void SetNavButton(GameObject navButton, bool active) {
		navButton.transform.Find("UnderLine").gameObject.SetActive( active );
	}

	System.Action closedCallback;
	
    public void ShowPanel(System.Action closedCallback = null) {
		this.closedCallback = closedCallback;
        gameObject.SetActive( true );
        skinItemsContent.gameObject.SetActive( true );
		OnClickBalls();
	}

    private void UpdateProgress(string selectedItemName) {
        // The container is chosen from ballsContent's own active flag, so callers must switch the
        // containers before calling.
        var container = ballsContent.activeSelf ? ballsContent : stagesContent;
        var unlocked = 0;
        // Without includeInactive, only skins on active objects are counted. For example, 3
        // unlocked among 8 found gives UNLOCKED 3 and TOTAL 8.
        var skins = container.GetComponentsInChildren<GameSkinItemBase>();
        foreach (var skin in skins) {
            // A skin counts as unlocked when its state is Unlocked (0) or its unlock was saved.
            if (skin.lockState == GameSkinItemBase.LockState.Unlocked ||
                PlayerWarehouse.IsSkinUnlocked(skin.SkinName)) {
                unlocked++;
                skin.SetLockState(GameSkinItemBase.LockState.Unlocked);
            } else {
                skin.Refresh();
            }
            // Each skin is selected only if its name equals the given one, which also clears the
            // mark on every other skin.
            skin.GetComponent<SkinItem>().Selected = selectedItemName == skin.SkinName;
        }
        Dictionary<string, object> d = new Dictionary<string, object>();
        d["UNLOCKED"] = unlocked;
        d["TOTAL"] = skins.Length;
        skinText.SetLocalizedTerm("SkinUnlockedPerTotal", d);
    }

	public void ClosePanel() {
        if (!gameObject.activeSelf) {
            return;
        }
		skinItemsContent.gameObject.SetActive( false );
        gameObject.SetActive( false );
		if(closedCallback != null) {
			// The field is cleared before the call. If ShowPanel runs inside the callback, its new
			// callback survives, and the old one runs only once.
			var closed = closedCallback;
			closedCallback = null;
			closed();
		}
	}

    public void DestoryPanel() {
        Destroy(skinItemsContent.gameObject);
        Destroy(gameObject);
    }
}
