using System.Collections;
using UnityEngine;

/// <summary>
/// Delayed calls and random numbers for behaviours.
/// </summary>
public static class MonoBehaviourExtensions
{
    /// <summary>
    /// Runs the action once after the given seconds, as a coroutine of the behaviour.
    /// </summary>
    public static void DelayInvoke(this MonoBehaviour behaviour, float seconds, System.Action action)
    {
        behaviour.StartCoroutine(Delay(seconds, action));
    }

    private static IEnumerator Delay(float seconds, System.Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    public static int RandomRange(this MonoBehaviour behaviour, int min, int max) => Random.Range(min, max);
}
