// Stand-in for DOTween (DG.Tweening): the Transform tweens, eases, loops and callbacks that the
// game uses, advanced frame by frame from one hidden GameObject kept across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, OutElastic, OutBounce, InOutCirc }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal Transform target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal bool unscaled, backwards;
        internal TweenCallback onComplete;

        internal abstract void Apply(float t);

        /// <summary>Advances the tween; false once it has finished.</summary>
        internal bool Advance(float delta)
        {
            elapsed += delta;
            while (elapsed >= duration)
            {
                elapsed -= duration;
                loopsDone++;
                if (loops != -1 && loopsDone >= loops)
                {
                    Apply(backwards ? 0 : 1);
                    onComplete?.Invoke();
                    return false;
                }
                if (loopType == LoopType.Yoyo) backwards = !backwards;
                if (duration <= 0) return false;
            }
            float t = Evaluate(ease, elapsed / duration);
            Apply(backwards ? 1 - t : t);
            return true;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutElastic:
                    return t <= 0 ? 0 : t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
                case Ease.OutBounce:
                    const float n = 7.5625f, d = 2.75f;
                    if (t < 1 / d) return n * t * t;
                    if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
                    if (t < 2.5 / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
                    t -= 2.625f / d;
                    return n * t * t + 0.984375f;
                case Ease.InOutCirc:
                    return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - Math.Pow(-2 * t + 2, 2)) + 1) / 2;
                default: return t * (2 - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Vector3 from, to;
        readonly Action<Vector3> set;

        internal Tweener(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.set = set;
            DOTweenComponent.Add(this);
        }

        internal override void Apply(float t) { set(from + (to - from) * t); }
    }

    /// <summary>The hidden object whose Update advances every tween.</summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        static DOTweenComponent instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            if (instance != null) instance.tweens.Remove(t);
        }

        void Update()
        {
            foreach (Tween t in tweens.ToList())
                if (tweens.Contains(t) && (t.target == null || !t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)))
                    tweens.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // The start value is read when the tween is created, whereas DOTween reads it when the
            // tween starts up.
            return new Tweener(target, target.position, endValue, duration, v => target.position = v);
        }
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            Vector3 p = target.position;
            return new Tweener(target, p, new Vector3(endValue, p.y, p.z), duration, v => target.position = new Vector3(v.x, target.position.y, target.position.z));
        }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 p = target.position;
            return new Tweener(target, p, new Vector3(p.x, endValue, p.z), duration, v => target.position = new Vector3(target.position.x, v.y, target.position.z));
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 p = target.localPosition;
            return new Tweener(target, p, new Vector3(p.x, endValue, p.z), duration, v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z));
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, target.localScale, new Vector3(endValue, endValue, endValue), duration, v => target.localScale = v);
        }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, target.rotation.euler, endValue, duration, v => target.rotation = Quaternion.Euler(v.x, v.y, v.z));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; harmless on a null one.</summary>
        public static void Kill(this Tween t)
        {
            // There is no complete argument; a killed tween never jumps to its end or calls
            // onComplete.
            if (t != null) DOTweenComponent.Remove(t);
        }
    }
}
