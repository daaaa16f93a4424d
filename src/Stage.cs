/*
 * Passes the stance the player stands on to every component under the stage as an OnStance
 * message.
 */
using UnityEngine;

/// <summary>
/// 游戏背景，层分布。
/// </summary>
public class Stage : MonoBehaviour 
{
    void OnSpawn()
    {
    }

    public void PlayerOnStance(Stance stance)
    {
        BroadcastMessage("OnStance", stance);
    }
}
