using UnityEngine;

/// <summary>
/// Plays the scene's background music and the sound effects while sound is on.
/// </summary>
public class AudioManager : MonoBehaviour
{
    [SerializeField] private AudioSource bgm;

    private static AudioManager instance;

    /// <summary>
    /// The saved sound setting, on by default.
    /// </summary>
    public static bool IsSoundOn => PlayerSettingRW.GetPlayerBoolValue("IsSoundOn", true);

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        PlayEffect(bgm);
    }

    public static void PlayEffect(AudioSource source)
    {
        if (IsSoundOn)
        {
            source.Play();
        }
    }

    public static void StopBGM()
    {
        if (instance != null)
        {
            instance.bgm.Stop();
        }
    }
}
