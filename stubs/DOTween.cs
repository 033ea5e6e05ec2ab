// Stand-in for the tweening library (namespace DG.Tweening). A tween takes its start value when
// it starts and, once its time has passed, sets its end value; there are no easing curves and no
// frames in between.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutBack }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Ignore, Full3D }

    public enum LoopType { Restart, Yoyo }

    public sealed class Tweener
    {
        internal readonly double startTime = Engine.time;
        internal float duration, length;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative;
        internal Action finish;

        internal bool Done { get { return Engine.time + 1e-6 >= startTime + duration * loops; } }

        internal static Tweener To<T>(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, T> add)
        {
            T start = getter();
            var tween = new Tweener { duration = duration };
            // A relative tween adds to its start; an even Yoyo loop count ends where it began.
            tween.finish = () => setter(tween.loopType == LoopType.Yoyo && tween.loops % 2 == 0 ? start : tween.relative ? add(start, endValue) : endValue);
            if (DOTweenComponent.instance == null) DOTweenComponent.instance = Engine.Persistent<DOTweenComponent>();
            DOTweenComponent.instance.tweens.Add(tween);
            return tween;
        }
    }

    /// <summary>
    /// Runs the tweens from the engine's frames, as the library's own component does.
    /// </summary>
    sealed class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instance;
        internal readonly List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (Tweener tween in tweens.Where(t => t.Done).ToList())
            {
                tweens.Remove(tween);
                tween.finish();
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Add(Vector3 a, Vector3 b) { return a + b; }

        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return Tweener.To(() => target.position, v => target.position = v, endValue, duration, Add);
        }

        /// <summary>
        /// Ends on the path's last point.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution = 10)
        {
            return Tweener.To(() => target.position, v => target.position = v, path[path.Length - 1], duration, Add);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Add);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Tweener.To(() => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, (a, b) => a + b);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Tweener.To(() => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration, (a, b) => a + b);
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            Tweener tween = Tweener.To(() => target.text, v => target.text = v, endValue, duration, (a, b) => a + b);
            tween.length = endValue.Length;
            return tween;
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Tweener.To(() => target.color, v => target.color = v, endValue, duration, (a, b) => a + b);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return Tweener.To(() => target.color, v => target.color = v, endValue, duration, (a, b) => a + b);
        }
    }

    public static class TweenSettingsExtensions
    {
        // Easing shapes the frames in between, which this stand-in does not have.
        public static Tweener SetEase(this Tweener tween, Ease ease) { return tween; }

        public static Tweener SetRelative(this Tweener tween)
        {
            tween.relative = true;
            return tween;
        }

        /// <summary>
        /// The duration given becomes a speed: a text's length takes length ÷ speed seconds.
        /// </summary>
        public static Tweener SetSpeedBased(this Tweener tween)
        {
            tween.duration = tween.length / tween.duration;
            return tween;
        }

        public static Tweener SetLoops(this Tweener tween, int loops, LoopType loopType)
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }
    }
}
