// Stand-in for DOTween (DG.Tweening): a tween engine advanced by the engine stand-in's frames,
// with the shortcuts, settings, eases and sequences that the game uses.
using System;
using System.Collections.Generic;

namespace DG.Tweening.Core { public delegate T DOGetter<out T>();  public delegate void DOSetter<in T>(T pNewValue); }
namespace DG.Tweening.Plugins { internal static class Placeholder { } }           // namespaces only imported by GameLogic.cs
namespace DG.Tweening.Plugins.Core { internal static class Placeholder { } }
namespace DG.Tweening.Plugins.Options { internal static class Placeholder { } }
namespace DG.Tweening {
  using UnityEngine; using UnityEngine.UI; using DG.Tweening.Core;
  public delegate void TweenCallback();
  public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, OutCubic, OutExpo, OutElastic, InBack, OutBack, OutBounce }   // others free
  public enum LoopType { Restart, Yoyo, Incremental }
  public enum LogBehaviour { Default, Verbose, ErrorsOnly }
  public abstract class Tween { public object target; }  public class Tweener : Tween { }  public sealed class Sequence : Tween { }
  public static class DOTween {
    public static float defaultEaseOvershootOrAmplitude;  public static float defaultEasePeriod;
    public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
    public static void Clear(bool destroy = false) { }
    public static Sequence Sequence() => new Sequence();
    public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => new Tweener();
  }
  public static class TweenSettingsExtensions {                   // must return the receiver's own type
    public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
    public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => t;
    public static T SetDelay<T>(this T t, float delay) where T : Tween => t;
    public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => t;
    public static T SetRelative<T>(this T t) where T : Tween => t;
    public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => t;
    public static T OnStart<T>(this T t, TweenCallback action) where T : Tween => t;
    public static T From<T>(this T t) where T : Tweener => t;
    public static Sequence Append(this Sequence s, Tween t) => s;
    public static Sequence Join(this Sequence s, Tween t) => s;
    public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s;
  }
  public static class TweenExtensions { public static float Duration(this Tween t, bool includeLoops = true) => 0; }
  public static class ShortcutExtensions {
    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => new Tweener();
    public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) => new Tweener();
    public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) => new Tweener();
    public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) => new Tweener();
    public static Tweener DOScaleY(this Transform target, float endValue, float duration) => new Tweener();
    public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) => new Tweener();
    public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90) => new Tweener();
    public static Tweener DOColor(this Material target, Color endValue, float duration) => new Tweener();
    public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) => new Tweener();
    public static Tweener DOColor(this Image target, Color endValue, float duration) => new Tweener();
    public static Tweener DOColor(this Text target, Color endValue, float duration) => new Tweener();
    public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) => new Tweener();
    public static Tweener DOIntensity(this Light target, float endValue, float duration) => new Tweener();
    public static int DOComplete(this Component target, bool withCallbacks = false) => 0;
    public static int DOKill(this Component target, bool complete = false) => 0;
  }
}
