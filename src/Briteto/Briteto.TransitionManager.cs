using System;
using System.Collections;
using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// Runs value transitions as coroutines on their owner.
    /// </summary>
    public static class TransitionManager
    {
        /// <summary>
        /// Each frame hands setValue the value that transition makes from the points and the
        /// fraction of duration passed, ends on the last point, idles, then calls onComplete. No
        /// time passes while isPaused returns true or the layer is paused.
        /// </summary>
        public static void StartPausableTransition(MonoBehaviour owner, Func<bool> isPaused, Action<object> setValue, object[] points,
            float duration, Func<object[], float, object> transition, BritetoBehaviourManager.UpdateLayer layer, float idleDuration, Action onComplete)
        {
            owner.StartCoroutine(PausableTransition(() => isPaused() || BritetoBehaviourManager.IsLayerPaused(layer), setValue, points,
                duration, transition, idleDuration, onComplete));
        }

        /// <summary>
        /// Eased (slow in, slow out) interpolation between boxed Quaternions.
        /// </summary>
        public static object TransitionSmooth(object[] points, float fraction)
        {
            float eased = fraction * fraction * (3f - 2f * fraction);
            float position = eased * (points.Length - 1);
            int index = Math.Min((int)position, points.Length - 2);
            return Quaternion.Slerp((Quaternion)points[index], (Quaternion)points[index + 1], position - index);
        }

        private static IEnumerator PausableTransition(Func<bool> isPaused, Action<object> setValue, object[] points, float duration,
            Func<object[], float, object> transition, float idleDuration, Action onComplete)
        {
            for (float timePassed = 0f; timePassed < duration; timePassed += isPaused() ? 0f : Time.deltaTime)
            {
                setValue(transition(points, timePassed / duration));
                yield return null;
            }
            setValue(points[points.Length - 1]);

            for (float timeIdle = 0f; timeIdle < idleDuration; timeIdle += isPaused() ? 0f : Time.deltaTime)
            {
                yield return null;
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
