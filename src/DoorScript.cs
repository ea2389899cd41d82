// A door on the board; its key opens it: the door plays its opening and goes away.
using UnityEngine;
using Spine.Unity;

public class DoorScript : ItemScript {

	SkeletonAnimation skeleton;

	void Awake(){
		skeleton = GetComponent<SkeletonAnimation> ();
		hide ();
	}

	public void openDoors(){
		Destroy (transform.GetChild (0).gameObject);
		skeleton.state.SetAnimation (0, "open", false).Complete += delegate {
			Destroy (gameObject);
		};
	}
}
