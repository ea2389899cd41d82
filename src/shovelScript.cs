/*
 * Drops the shovel into place. In one 0.15 s tween it shrinks from 2.5x scale and falls from y 850
 * to its set spot, then plays "hit" followed by "idle1".
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class shovelScript : MonoBehaviour {

	private GameObject dust;
	private Vector3 pos;
	private SkeletonAnimation skeleton;
	private SkeletonAnimation sShovel;
	// Use this for initialization

	void Awake(){
		pos = gameObject.transform.position;
		// A dust effect spawns at the start position during Awake, plays "bum1" once and destroys
		// itself when that animation completes.
		dust = Instantiate (ASSET_MANAGER.dust, pos, Quaternion.identity);
		dust.GetComponent<Renderer>().sortingLayerName = "blockades";
		skeleton = dust.GetComponent<SkeletonAnimation> ();
		skeleton.state.SetAnimation(0, "bum1", false).Complete += delegate {
			Destroy(dust);
		};
		sShovel = GetComponent<SkeletonAnimation> ();
	}

	void Start () {
		// The dust draws one step above the shovel's own sorting order.
		dust.GetComponent<Renderer> ().sortingOrder = gameObject.GetComponent<Renderer> ().sortingOrder + 1;
		gameObject.transform.DOScale (new Vector3 (2.5f, 2.5f, 2.5f), 0.15f).SetEase(Ease.Linear).From ();
		gameObject.transform.DOMove (new Vector3 (transform.position.x, 850, transform.position.z), 0.15f)
			.SetEase (Ease.Linear).From ().OnComplete (showDust);

		// The shake fires 0.2 s in, just after the 0.15 s drop has landed.
		Invoke ("shakeCamera", 0.2f);
	}

	void showDust(){
		sShovel.state.SetAnimation (0, "hit", false);
		sShovel.state.AddAnimation (0, "idle1", false, 0f);
	}

	void shakeCamera(){
		Camera.main.GetComponent<ShakeCameraScript> ().shake ();
	}
}
