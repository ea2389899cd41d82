// Stand-in for the Spine runtime (Spine, Spine.Unity): animation tracks that advance with the
// frames and complete; nothing is drawn. Every animation lasts a nominal second.
using System;
using System.Collections.Generic;

namespace Spine {
  public class AnimationState {
    // States that have had an animation set; advanced every frame while their component is active.
    static readonly List<AnimationState> live = new();
    static AnimationState() {
      UnityEngine.Engine.tick += advanceAll;
      UnityEngine.Engine.resetting += () => live.Clear();
    }

    internal readonly Spine.Unity.SkeletonAnimation owner;
    readonly Dictionary<int, TrackEntry> tracks = new();   // the current entry of each track; queued ones hang off it

    internal AnimationState(Spine.Unity.SkeletonAnimation owner) { this.owner = owner; }

    public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) {
      var entry = new TrackEntry { loop = loop };
      tracks[trackIndex] = entry;
      if (!live.Contains(this)) live.Add(this);
      return entry;
    }

    public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) {
      if (!tracks.TryGetValue(trackIndex, out var last)) return SetAnimation(trackIndex, animationName, loop);
      while (last.next != null) last = last.next;
      return last.next = new TrackEntry { loop = loop, delay = delay };
    }

    public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var e) ? e : null;

    public void ClearTracks() => tracks.Clear();

    static void advanceAll(float dt) {
      foreach (var s in live.ToArray()) {
        if (s.owner == null) { live.Remove(s); continue; }   // its component was destroyed
        if (s.owner.isActiveAndEnabled) s.advance(dt);
      }
    }

    const float eps = 1e-4f;   // so that 60 frames of 1/60 s make a second

    void advance(float dt) {
      foreach (var (index, entry) in new List<KeyValuePair<int, TrackEntry>>(tracks)) {
        entry.time += dt;
        if (entry.time >= entry.nextComplete - eps) {   // a looping entry completes every second, another once
          entry.nextComplete = entry.loop ? entry.nextComplete + 1f : float.PositiveInfinity;
          entry.raiseComplete();
        }
        // The next queued entry starts `delay` seconds after this one's first completion.
        var next = entry.next;
        if (next != null && GetCurrent(index) == entry && entry.time >= 1f + next.delay - eps) {
          next.time = Math.Max(0f, entry.time - 1f - next.delay);
          tracks[index] = next;
        }
      }
    }
  }

  public class TrackEntry {
    public float time;
    public event Action<TrackEntry> Complete;
    internal bool loop;
    internal float delay;
    internal float nextComplete = 1f;
    internal TrackEntry next;
    internal void raiseComplete() => Complete?.Invoke(this);
  }
}

namespace Spine.Unity {
  public class SkeletonAnimation : UnityEngine.MonoBehaviour {
    public Spine.AnimationState state;
    public SkeletonAnimation() { state = new Spine.AnimationState(this); }
    // Instantiate copies the original's state reference: the copy gets its own.
    void Awake() { if (state == null || state.owner != this) state = new Spine.AnimationState(this); }
  }
}
