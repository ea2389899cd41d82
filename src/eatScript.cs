/*
 * Plays a one-shot show animation and destroys the object when it completes. The renderer stays
 * hidden until the track time rounds past frame 1 at 30 fps, about 0.05 s in.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using DG.Tweening;

public class eatScript : MonoBehaviour
{
	SkeletonAnimation skeleton;
	Renderer r;
	// Use this for initialization
	void Awake ()
	{
		skeleton = GetComponent<SkeletonAnimation>();
		r = GetComponent<Renderer>();
		r.enabled = false;
	}

	void Start() {
		puff();
	}

	void Update() {

		if (skeleton.state.GetCurrent(0) != null )
		{
			TrackEntry te = skeleton.state.GetCurrent(0);
			int frame = Mathf.RoundToInt(te.time * 30);

			if (frame > 1)
			{
				r.enabled = true;

			}
		}

	}

	void puff() {
		 skeleton.state.SetAnimation(0, "show", false).Complete += delegate
		{
			Destroy(gameObject);
		};    
	}
}
