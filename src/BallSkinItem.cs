/*
 * When this ball skin item is selected, the main controller prepares the player from the item's
 * skin prefab; unselecting does nothing.
 */
using UnityEngine;

/// <summary>
/// 球皮肤元素。
/// </summary>
public class BallSkinItem : GameSkinItemBase 
{
    /// <summary>
    /// 当换皮肤的时候，玩家捏球皮肤。
    /// </summary>
    void OnSkinItemSelected(SkinItem item)
    {
        MainGameController.Instance.PreparePlayer(SkinPrefab);
    }

    void OnSkinItemUnselected(SkinItem item)
    { 
    }
}
