// Replacement for DOTween's shortcut extensions on the engine's Transform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tween(t => target.localScale = new Vector3(
                start.x + (endValue - start.x) * t,
                start.y + (endValue - start.y) * t,
                start.z + (endValue - start.z) * t), duration);
        }
    }
}
