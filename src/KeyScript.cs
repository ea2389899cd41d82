// A key on the board: the head picks it up, which opens the door of the same colour.
using UnityEngine;

public class KeyScript : ItemScript {

	public int id;	// the key's cell

	void Awake(){
		hide ();
	}

	void OnTriggerEnter2D(Collider2D other){
		if (isHead (other)) {
			GameLogic.collectKey (id);
			Destroy (gameObject);
		}
	}
}
