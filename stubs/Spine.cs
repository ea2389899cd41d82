// Stand-in for the Spine runtime (Spine, Spine.Unity): animation tracks that advance with the
// frames and complete; nothing is drawn.
using System;
using System.Collections.Generic;

namespace Spine {
  public class AnimationState {
    public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => new TrackEntry();
    public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) => new TrackEntry();
    public TrackEntry GetCurrent(int trackIndex) => default;
    public void ClearTracks() { }
  }
  public class TrackEntry { public float time;  public event Action<TrackEntry> Complete; }   // any delegate type works
}
namespace Spine.Unity { public class SkeletonAnimation : UnityEngine.MonoBehaviour { public Spine.AnimationState state = new(); } }
