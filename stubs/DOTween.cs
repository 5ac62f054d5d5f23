// Stands in for DOTween (DG.Tweening): the few calls src/ makes, run as coroutines on the target.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal MonoBehaviour target;
        internal IEnumerator routine;
        internal TweenCallback onComplete;

        public void Kill() { target.StopCoroutine(routine); }
    }

    public class Sequence : Tween { }

    public static class ShortcutExtensions
    {
        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            Tween tween = new Tween { target = target };
            // At zero duration this finishes inside DOColor, before OnComplete attaches, so no
            // callback runs; DOTween completes it on a later update and calls it.
            tween.routine = Fade(tween, target, target.color, endValue, duration);
            target.StartCoroutine(tween.routine);
            return tween;
        }

        static IEnumerator Fade(Tween tween, Graphic target, Color from, Color to, float duration)
        {
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                target.color = Color.Lerp(from, to, elapsed / duration);
                yield return null;
            }
            target.color = to;
            tween.onComplete?.Invoke();
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
