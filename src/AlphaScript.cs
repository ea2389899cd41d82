using UnityEngine;

public class AlphaScript : MonoBehaviour {

	public MeshRenderer r;
	public float alpha;
	public Color c;
	// Use this for initialization
	void Awake () {
		r = GetComponent<MeshRenderer> ();
		c = Color.blue;
		c.a = 0;
	}

	// Update is called once per frame
	void Update () {
		// Reapplies c every frame, so edits to c or alpha show next frame; r.material makes a
		// per-object material copy.
		r.material.color = c;
	}
}
