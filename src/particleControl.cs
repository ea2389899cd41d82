using UnityEngine;

public class particleControl : MonoBehaviour {

    public GameObject pfxPrefab;

    ParticleSystem psystem;

    // Use this for initialization
    void Start ()
    {
        psystem = pfxPrefab.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // Each Space press spawns a copy at the origin. Copies are not tracked or removed here.
	    if(Input.GetKeyDown(KeyCode.Space))
        {
            print("key");
            Instantiate(pfxPrefab, Vector3.zero, Quaternion.identity);
        }
           
	}
}
