/*
 * Spikes item that stays invisible until show reveals it, enables its keyColorize child and plays
 * "show" then a looping "idle1". hideSpikes destroys that first child, moves the mesh to the
 * "snake" layer at order -1 and plays "disable".
 */
using UnityEngine;
using Spine.Unity;

public class spikesScript : ItemScript {

	private SkeletonAnimation skeleton;
	private Renderer rend;
	// Use this for initialization

	void Awake(){
		skeleton = GetComponent<SkeletonAnimation>();
		rend = GetComponent<Renderer> ();
		rend.enabled = false;

	}

	public override void show(){
		rend.enabled = true;
		transform.GetChild (0).gameObject.GetComponent<keyColorize>().gameObject.SetActive(true);
		skeleton.state.SetAnimation(0, "show", false);
		skeleton.state.AddAnimation (0, "idle1", true, 0);
	}

	public void hideSpikes(){
		Destroy (transform.GetChild (0).gameObject);
		MeshRenderer rend = GetComponent<MeshRenderer> ();
		rend.sortingLayerName = "snake";
		rend.sortingOrder = -1;
		skeleton.state.SetAnimation(0, "disable", false);
	}

}
