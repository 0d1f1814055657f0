// Stand-in for DOTween (DG.Tweening): not DOTween. A tween here jumps to its end value at once;
// it is animation, not rebuilt.
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { InExpo }

    public class Tweener
    {
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener SetDelay(float delay) { return this; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            target.localScale = new Vector3(endValue, endValue, endValue);
            return new Tweener();
        }

        public static int DOKill(this Transform target) { return 0; }
    }
}
