using UnityEngine;
using UnityEngine.SceneManagement;

public class SKIPSCREEN : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// This loads _Main as soon as this scene starts.
		SceneManager.LoadScene ("_Main");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
