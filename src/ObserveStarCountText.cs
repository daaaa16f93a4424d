/*
 * Keeps a Text showing the player's star count, reading it on enable and updating it on each
 * PlayerStars asset change while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ObserveStarCountText : MonoBehaviour
{
    void RefreshStarText(int value)
    {
        GetComponent<Text>().text = value.ToString();
    }

    void OnEnable()
    {
        PlayerAssetsCenter.playerAssetChanged += PlayerAssetsChanged;
        RefreshStarText(PlayerWarehouse.PlayerStars);
    }

    void OnDisable()
    {
        // Unsubscribing on disable keeps the static event from calling a disabled or destroyed
        // label.
        PlayerAssetsCenter.playerAssetChanged -= PlayerAssetsChanged;
    }

    void PlayerAssetsChanged(PlayerAssetsCenter sender, string itemName, int originValue, int newValue)
    {
        if (itemName == "PlayerStars")
        {
            RefreshStarText(newValue);
        }
    }
}
