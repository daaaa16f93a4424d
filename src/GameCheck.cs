/*
 * Ends the game once the object falls below y = -20 or leaves the x range -8 to 10, playing this
 * object's own sound.
 */
using UnityEngine;

/// <summary>
/// 游戏规则检查。
/// </summary>
public class GameCheck : MonoBehaviour 
{
    private float checkY = -20;

	void Update () 
    {
        if (transform.position.y < checkY || transform.position.x < -8 || transform.position.x > 10)
        {
            // Disabling first keeps Update from reporting game over again on later frames.
            enabled = false;
            AudioManager.PlayEffect(GetComponent<AudioSource>());
			GameController.Instance.GameOver ();
        }
    }
}
