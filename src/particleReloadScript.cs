using UnityEngine;

public class particleReloadScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Only logs on Space. Nothing else happens.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            print("spacja");
        }
	}
}
