// A button on the board: the head pressing it opens the spikes of the same colour, once.
using UnityEngine;

public class ButtonScript : ItemScript {

	public int id;	// the button's cell
	bool pressed;

	void Awake(){
		hide ();
	}

	void OnTriggerEnter2D(Collider2D other){
		if (!pressed && isHead (other)) {
			pressed = true;
			GameLogic.openSpikes (id);
		}
	}
}
