using UnityEngine;

/// <summary>
/// The scene's game controller, reachable through Instance once awake.
/// </summary>
public abstract class GameController : MonoBehaviour
{
    public static GameController Instance { get; private set; }

    public GameObject player;

    protected virtual void Awake()
    {
        Instance = this;
    }

    public abstract void GameOver();
}
