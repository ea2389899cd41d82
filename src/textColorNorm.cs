using UnityEngine;
using UnityEngine.UI;

public class textColorNorm : MonoBehaviour {

	public Text text;

	void Awake(){
		// Applied once; later changes to GLOBAL.inactiveTxt are not picked up.
		text.color = GLOBAL.inactiveTxt;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
