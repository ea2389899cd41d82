using UnityEngine;

public class groundShadowScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		MeshRenderer rend = GetComponent<MeshRenderer> ();
		rend.sortingLayerName = "background";
		// Order -1 puts it behind order-0 background renderers.
		rend.sortingOrder = -1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
