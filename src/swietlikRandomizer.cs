/*
 * Keeps the renderer hidden until a random idle animation has played past its first frame. It then
 * replays a random idle at a fixed per-instance interval of 4–8 s, starting after a 0–5 s delay.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class swietlikRandomizer : MonoBehaviour {

	private SkeletonAnimation skeleton;
	private int r;
	private float offset, depOffset;
	private Renderer rend;
	// Use this for initialization

	void Awake(){
		skeleton = GetComponent<SkeletonAnimation> ();
		rend = GetComponent<Renderer> ();
		rend.enabled = false;
	}

	void Start () {
		offset = Random.Range (4f, 8f);
		depOffset = Random.Range (0f, 5f);
		InvokeRepeating ("addRandomAnimation", depOffset, offset);
	}

	// Update is called once per frame
	void Update () {
		if (skeleton.state.GetCurrent (0) != null) {
			TrackEntry te = skeleton.state.GetCurrent (0);
			// Track time is converted to frames at 30 per second. For example, 0.05 s gives 1.5,
			// which rounds to 2 and reveals the renderer.
			int fr = Mathf.RoundToInt (te.time * 30);
			if (fr > 1) {
				rend.enabled = true;
			}
		}
	}

	void addRandomAnimation(){
		// Integer Random.Range excludes the maximum, so r is 1 to 4, selecting idle1 through
		// idle4.
		r = Random.Range (1, 5);
		skeleton.state.SetAnimation (0, "idle" + r, false);
	}
}
