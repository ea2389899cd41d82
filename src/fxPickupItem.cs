using UnityEngine;

public class fxPickupItem : MonoBehaviour {

	private ParticleSystem ps;
	// Use this for initialization
	void Start () {
        ps = gameObject.GetComponent<ParticleSystem>();
        ps.Clear();
        // Fast-forwards 0.55 s so the burst appears already under way.
        ps.Simulate(0.55f); 
        ps.Play();
	}
	
	// Update is called once per frame
	void Update () {
        if (!ps.isPlaying)
        {
            // Removes the parent once playback ends, so the system must not loop and its parent
            // must be disposable.
            Destroy(gameObject.transform.parent.gameObject);
        }
	}
}
