// Replacement for DOTween's DOTween class, which no registry serves: tweens a value over game time.
using System;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tween To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            int startValue = getter();
            return new Tween(t => setter((int)Math.Round(startValue + (endValue - startValue) * t)), duration);
        }
    }
}
