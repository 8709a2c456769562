// Replacement for DOTween's Tween: moves its value on each frame of the engine stand-in's
// MonoBehaviour.Step, calls OnUpdate after each move and OnComplete at its end.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        private readonly Action<float> apply;
        private readonly float duration;
        private Ease ease;
        private Action onUpdate;
        private Action onComplete;

        /// <summary>
        /// Starts the tween; apply sets the value at a share of the way from 0 to 1.
        /// </summary>
        internal Tween(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            MonoBehaviour.Run(null, Play());
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnUpdate(Action action)
        {
            onUpdate = action;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        private IEnumerator Play()
        {
            float startTime = Time.time;
            float t = 0;
            while (t < 1)
            {
                yield return null;
                t = Math.Min(1f, (Time.time - startTime) / duration);
                apply(ease == Ease.InExpo ? (float)Math.Pow(2, 10 * (t - 1)) : t);
                onUpdate?.Invoke();
            }
            onComplete?.Invoke();
        }
    }
}
