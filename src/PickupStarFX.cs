/*
 * Pickup effect whose first child holds a ParticleSystem. The object destroys itself once that
 * system stops playing, and setSortLayer changes the sorting layer of the child's renderer.
 */
using UnityEngine;

public class PickupStarFX : MonoBehaviour {

    ParticleSystem ps;
	// Use this for initialization
    public void Awake()
    {
        ps = this.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>();
    }

	// Update is called once per frame
	void Update () {

        if (ps.isPlaying == false)
            Destroy(this.gameObject);
	}

    public void setSortLayer(string layer)
    {
        this.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingLayerName = layer;
    }

    public void destroy()
    {
        Destroy(this.gameObject);
    }
}
