// Replacement for DOTween's Ease: how a tween moves along its span. A tween is linear until set.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InExpo,
    }
}
