/*
 * Puts this object's renderer on the "snake" sorting layer when it wakes.
 */
using UnityEngine;

public class snakeShadow : MonoBehaviour {

	void Awake(){
		Renderer rend = GetComponent<Renderer> ();
		rend.sortingLayerName = "snake";
	}

}
