// The look of a snake head (the moving head, or a head piece): its Spine animations.
using UnityEngine;
using Spine.Unity;

public class HeadSwitcher : MonoBehaviour {

	SkeletonAnimation skeleton;
	string loop = "idle";	// the looping animation that eating returns to

	void Awake(){
		skeleton = GetComponent<SkeletonAnimation> ();
	}

	public void playShow(){
		skeleton.state.SetAnimation (0, "show", false);
		skeleton.state.AddAnimation (0, loop, true, 0);
	}

	public void playMovin(){
		loop = "move";
		skeleton.state.SetAnimation (0, loop, true);
	}

	public void playIdle(){
		loop = "idle";
		skeleton.state.SetAnimation (0, loop, true);
	}

	public void playEat(){
		skeleton.state.SetAnimation (0, "eat", false);
		skeleton.state.AddAnimation (0, loop, true, 0);
	}

	// The view (seen from the top or from the side) is kept on track 1, apart from the moves.
	public void switchToTop(){
		skeleton.state.SetAnimation (1, "top", true);
	}

	public void switchToSide(){
		skeleton.state.SetAnimation (1, "side", true);
	}
}
