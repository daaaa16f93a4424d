// Stand-in for the DOTween tween library: linear tweens advanced once a frame, with a completion
// callback.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// A running tween; onComplete runs once when its duration has passed.
    /// </summary>
    public class Tween
    {
        public TweenCallback onComplete;
        internal Object target;
        internal Action<float> apply;
        internal float duration;
        internal float elapsed;
    }

    public class Tweener : Tween
    {
    }

    /// <summary>
    /// Tweens from the current value to the target value over the given seconds.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.localPosition;
            return TweenRunner.Add(t, duration, p => t.localPosition = from + (to - from) * p);
        }

        public static Tweener DOMove(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.position;
            return TweenRunner.Add(t, duration, p => t.position = from + (to - from) * p);
        }

        public static Tweener DOScale(this Transform t, Vector3 to, float duration)
        {
            Vector3 from = t.localScale;
            return TweenRunner.Add(t, duration, p => t.localScale = from + (to - from) * p);
        }

        public static Tweener DOColor(this Material m, Color to, float duration)
        {
            Color from = m.color;
            return TweenRunner.Add(null, duration, p => m.color = Color.Lerp(from, to, p));
        }
    }

    /// <summary>
    /// Hidden host that advances every tween by Time.deltaTime in its Update.
    /// </summary>
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Object target, float duration, Action<float> apply)
        {
            if (runner == null)
            {
                var go = new GameObject("[Tweens]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            var tween = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                // A tween whose target was destroyed stops without completing.
                if (t.target is Object o && o == null)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                float p = Mathf.Min(t.elapsed / t.duration, 1f);
                t.apply(p);
                if (p >= 1f)
                {
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }
}
