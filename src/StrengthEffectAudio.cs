/*
 * While a jump charges, plays this object's sound starting at startPitch and raising the pitch by
 * pitchUnit on each OnHolding message; it stops when the hold finishes.
 */
using UnityEngine;

/// <summary>
/// The audio control when dragging.
/// </summary>
public class StrengthEffectAudio : MonoBehaviour 
{
    AudioSource audioEffect;

    [SerializeField]
    float startPitch = 0.5f;

    [SerializeField]
    float pitchUnit = 0.01f;

    void Awake()
    {
        audioEffect = GetComponent<AudioSource>();
    }

	void OnHolding()
	{
        if(AudioManager.IsSoundOn)
        {
	        if (!audioEffect.isPlaying)
	        {
	            audioEffect.pitch = startPitch;
	            audioEffect.Play();
	        }
            // The first call sets 0.5 and then adds 0.01; after 50 calls the pitch is 1.0.
            audioEffect.pitch += pitchUnit;
        }
	}

	void OnHoldFinished()
	{
        audioEffect.Stop();
	}
}
