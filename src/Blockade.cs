/*
 * Drops a blockade into place with a bounce. Awake spawns the dust prefab at its position and
 * destroys it once its animation completes; Start sorts the dust one above the blockade, tweens in
 * from five times scale and from y 850, and shakes the main camera 0.2 s later.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class Blockade : MonoBehaviour {

	private GameObject dust;

	Vector3 pos;

	SkeletonAnimation skeleton;

	void Awake () {
		pos = this.gameObject.transform.position;
		dust = Instantiate(ASSET_MANAGER.dust, pos, Quaternion.identity);
		dust.GetComponent <Renderer>().sortingLayerName = "blockades";
		skeleton = dust.GetComponent<SkeletonAnimation>();
		skeleton.state.SetAnimation (0, "bum1", false).Complete += delegate{
			GameObject.Destroy(dust);
		};
	}

    void Start()
    {
		dust.GetComponent <Renderer>().sortingOrder = this.gameObject.GetComponent<Renderer>().sortingOrder + 1;

        this.gameObject.transform.DOScale(new Vector3(5, 5, 5), 0.5f).From().SetEase(Ease.OutBounce);
        this.gameObject.transform.DOMove(new Vector3(transform.position.x, 850, transform.position.z), 0.5f, false).From()
                     .SetEase(Ease.OutBounce)
                     .OnComplete(showDust);
        Invoke("shakeCamera", 0.2f);
    }

	void shakeCamera()
	{
		Camera.main.GetComponent<ShakeCameraScript> ().shake ();
	}

	void showDust()
	{
		
	}
}
