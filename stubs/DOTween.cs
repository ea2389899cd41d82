// Stand-in for DOTween (DG.Tweening): a tween engine advanced by the engine stand-in's frames,
// with the shortcuts, settings, eases and sequences that the game uses.
using System;
using System.Collections.Generic;

namespace DG.Tweening.Core { public delegate T DOGetter<out T>();  public delegate void DOSetter<in T>(T pNewValue); }
namespace DG.Tweening.Plugins { internal static class Placeholder { } }           // namespaces only imported by GameLogic.cs
namespace DG.Tweening.Plugins.Core { internal static class Placeholder { } }
namespace DG.Tweening.Plugins.Options { internal static class Placeholder { } }
namespace DG.Tweening
{
    using UnityEngine; using UnityEngine.UI; using DG.Tweening.Core;
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, OutCubic, OutExpo, OutElastic, InBack, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }   // Incremental plays as Restart
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    /// <summary>A tween's timing, ease, loops and callbacks; subclasses say what a moment of it looks like.</summary>
    public abstract class Tween
    {
        public object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.Unset;
        internal float overshoot = DOTween.defaultEaseOvershootOrAmplitude, period = DOTween.defaultEasePeriod;
        internal int loops = 1;                  // -1: for ever
        internal LoopType loopType;
        internal bool relative, isFrom, started, complete, killed;
        internal TweenCallback onStart, onComplete;

        /// <summary>Captures the start and end values (once, when the delay is over, just after OnStart).</summary>
        internal virtual void begin() { }
        /// <summary>Shows the state at a time within one loop (0..duration).</summary>
        internal abstract void render(float time);

        /// <summary>Shows the state at time t since the tween was made (delay included); fires the callbacks.</summary>
        internal void goTo(float t)
        {
            if (t < delay && !started) return;
            if (!started) { started = true; onStart?.Invoke(); begin(); }
            float p = Math.Max(t - delay, 0);
            bool done = loops >= 0 && p >= duration * loops;
            int loop; float time;
            if (done) { loop = loops - 1; time = duration; }
            else { loop = duration > 0 ? (int)(p / duration) : 0; time = p - loop * duration; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) time = duration - time;
            render(time);
            if (done && !complete) { complete = true; onComplete?.Invoke(); }
        }

        /// <summary>Jumps to the end (the end of the first loop for endless tweens).</summary>
        internal void finish(bool callbacks)
        {
            // Here, a tween with endless loops is jumped to the end of its first loop and marked
            // complete. In DOTween, completing a tween with infinite loops has no effect.
            if (!started) { started = true; if (callbacks) onStart?.Invoke(); begin(); }
            int n = loops < 0 ? 1 : loops;
            render(loopType == LoopType.Yoyo && n % 2 == 0 ? 0 : duration);
            complete = true;
            if (callbacks) onComplete?.Invoke();
        }

        internal float fullLength => delay + (loops < 0 ? float.PositiveInfinity : duration * loops);
    }

    /// <summary>A tween of one value through a getter and a setter.</summary>
    public abstract class Tweener : Tween
    {
        internal abstract void makeFrom();
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> get; readonly DOSetter<T> set;
        readonly Func<T, T, float, T> lerp; readonly Func<T, T, T> add;
        readonly T given;
        T start, end;

        internal ValueTweener(object target, DOGetter<T> get, DOSetter<T> set, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target; this.get = get; this.set = set; given = endValue; this.duration = duration;
            this.lerp = lerp; this.add = add;
        }

        internal override void begin()
        {
            if (isFrom) return;
            start = get();
            end = relative ? add(start, given) : given;
        }

        // From(): the target jumps to the given value now and the tween goes back to where it was.
        internal override void makeFrom()
        {
            isFrom = true;
            end = get();
            start = relative ? add(end, given) : given;
            set(start);
        }

        internal override void render(float time)
        {
            float k = duration > 0 ? Eases.evaluate(ease, time / duration, overshoot, period, duration) : 1;
            set(lerp(start, end, k));
        }
    }

    /// <summary>Child tweens placed on one timeline and run by the sequence's own time.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(Tween tween, float at)> children = new List<(Tween, float)>();
        internal float lastStart;

        internal void place(Tween t, float at)
        {
            DOTween.tweens.Remove(t);
            children.Add((t, at));
            lastStart = at;
            duration = Math.Max(duration, at + t.fullLength);
        }

        internal override void render(float time)
        {
            foreach (var (t, at) in children)
                if (!DOTween.dead(t) && (time >= at || t.started)) t.goTo(time - at);
        }
    }

    public static class DOTween
    {
        public static float defaultEaseOvershootOrAmplitude = 1.70158f;
        public static float defaultEasePeriod = 0;
        internal static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        /// <summary>
        /// All three arguments are ignored in this stub, so recycling, safe mode and log level stay
        /// as they are; DOTween's Init applies them.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { hook(); }

        /// <summary>Kills every tween, without callbacks.</summary>
        public static void Clear(bool destroy = false)
        {
            // The destroy argument is ignored here, so only the tweens are killed. In DOTween,
            // true also destroys DOTween's own object and resets its initialisation and default
            // settings.
            foreach (var t in tweens) t.killed = true;
            tweens.Clear();
        }

        public static Sequence Sequence() => add(new Sequence());

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => ShortcutExtensions.make(null, getter, setter, endValue, duration);

        internal static T add<T>(T t) where T : Tween
        {
            hook();
            tweens.Add(t);
            return t;
        }

        // Subscribed lazily, and again after a reset (in case the engine drops its subscribers then).
        static void hook()
        {
            if (hooked) return;
            hooked = true;
            Engine.tick += Update;
            Engine.resetting += reset;
        }

        static void reset()
        {
            Clear();
            defaultEaseOvershootOrAmplitude = 1.70158f;
            defaultEasePeriod = 0;
            Engine.tick -= Update;
            Engine.resetting -= reset;
            hooked = false;
        }

        internal static bool dead(Tween t) => t.target is UnityEngine.Object o && o == null;

        /// <summary>Advances every tween by dt (the handler of Engine.tick).</summary>
        internal static void Update(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (dead(t)) { kill(t); continue; }
                try
                {
                    t.elapsed += dt;
                    t.goTo(t.elapsed);
                }
                catch (Exception e)
                {
                    Engine.Print("tween error: " + e.Message);
                    kill(t);
                    continue;
                }
                if (t.complete) kill(t);
            }
        }

        internal static void kill(Tween t) { t.killed = true; tweens.Remove(t); }

        /// <summary>Applies f to every live tween of the target and removes them; returns how many.</summary>
        internal static int endAll(object target, Action<Tween> f)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, target)) continue;
                f(t);
                kill(t);
                n++;
            }
            return n;
        }
    }

    /// <summary>The usual easing equations, on a normalised time 0..1.</summary>
    internal static class Eases
    {
        const float PI = (float)Math.PI;

        internal static float evaluate(Ease e, float t, float overshoot, float period, float duration)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - Mathf.Cos(t * PI / 2);
                case Ease.OutSine: return Mathf.Sin(t * PI / 2);
                case Ease.InOutSine: return -(Mathf.Cos(PI * t) - 1) / 2;
                case Ease.OutCubic: { float u = 1 - t; return 1 - u * u * u; }
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
                case Ease.InBack: return t * t * ((overshoot + 1) * t - overshoot);
                case Ease.OutBack: { float u = t - 1; return u * u * ((overshoot + 1) * u + overshoot) + 1; }
                case Ease.OutBounce: return outBounce(t);
                case Ease.OutElastic: return outElastic(t, overshoot, period, duration);
                default: return 1 - (1 - t) * (1 - t);          // Unset: OutQuad
            }
        }

        static float outBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }

        // Amplitude a (at least 1) and period p (in seconds; 0 gives 0.3 of the duration).
        static float outElastic(float t, float a, float period, float duration)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            float p = period > 0 ? period / duration : 0.3f, s;
            if (a < 1) { a = 1; s = p / 4; }
            else s = p / (2 * PI) * (float)Math.Asin(1 / a);
            return a * Mathf.Pow(2, -10 * t) * Mathf.Sin((t - s) * 2 * PI / p) + 1;
        }
    }

    public static class TweenSettingsExtensions                   // each returns the receiver's own type
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.overshoot = overshoot; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == int.MaxValue ? -1 : loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T From<T>(this T t) where T : Tweener { t.makeFrom(); return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.place(t, s.duration); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.place(t, s.lastStart); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.place(t, atPosition); return s; }
    }

    public static class TweenExtensions
    {
        /// <summary>
        /// For endless loops (loops -1), this stub returns one loop's duration even when
        /// includeLoops is true. DOTween returns infinity there.
        /// </summary>
        public static float Duration(this Tween t, bool includeLoops = true)
            => includeLoops && t.loops > 0 ? t.duration * t.loops : t.duration;
    }

    public static class ShortcutExtensions
    {
        internal static Tweener make(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
            => DOTween.add(new ValueTweener<float>(target, get, set, end, duration, (a, b, k) => a + (b - a) * k, (a, b) => a + b));
        internal static Tweener make(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
            => DOTween.add(new ValueTweener<Vector3>(target, get, set, end, duration, (a, b, k) => a + (b - a) * k, (a, b) => a + b));
        internal static Tweener make(object target, DOGetter<Color> get, DOSetter<Color> set, Color end, float duration)
            => DOTween.add(new ValueTweener<Color>(target, get, set, end, duration,
                (a, b, k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a)));

        /// <summary>
        /// The snapping argument is ignored in this stub, as it is in DOMoveX and DOMoveY below, so
        /// positions are never rounded. DOTween snaps the values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => make(target, () => target.position, v => target.position = v, endValue, duration);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => make(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => make(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => make(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
            => make(target, () => target.localScale.y, y => { var s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);

        // Turns each angle the short way round (under 180 degrees).
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
            => DOTween.add(new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration,
                (a, b, k) => a + new Vector3(turn(a.x, b.x), turn(a.y, b.y), turn(a.z, b.z)) * k, (a, b) => a + b));
        static float turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

        // Jumps to a new random offset vibrato times a second, each roughly opposite the last (within
        // randomness degrees), shrinking to nothing over the duration; ends at the start position.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90)
        {
            Vector3 origin = default; bool begun = false; int shake = -1; Vector3 offset = default;
            float angle = Random.Range(0, 360f);
            return make(target, () => 0f, k =>
            {
                if (!begun) { origin = target.position; begun = true; }
                if (k >= 1) { target.position = origin; return; }
                int n = (int)(k * duration * vibrato);
                if (n != shake)
                {
                    shake = n;
                    angle += 180 + Random.Range(-randomness, randomness);
                    float rad = angle * Mathf.PI / 180;
                    offset = new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0) * strength * (1 - k);
                }
                target.position = origin + offset;
            }, 1f, duration).SetEase(Ease.Linear);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
            => make(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
            => make(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => make(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOColor(this Text target, Color endValue, float duration)
            => make(target, () => target.color, c => target.color = c, endValue, duration);
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => make(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);
        public static Tweener DOIntensity(this Light target, float endValue, float duration)
            => make(target, () => target.intensity, i => target.intensity = i, endValue, duration);

        /// <summary>Completes the target's tweens (end values; callbacks only if asked); returns how many.</summary>
        public static int DOComplete(this Component target, bool withCallbacks = false)
            => DOTween.endAll(target, t => t.finish(withCallbacks));
        /// <summary>Kills the target's tweens (after jumping to their end if complete); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
            => DOTween.endAll(target, t => { if (complete) t.finish(true); });
    }
}
