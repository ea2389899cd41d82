// A bonus chest on a special level: the head opens it once and GameLogic gives its bonus.
using UnityEngine;

public class ChestScript : ItemScript {

	public int id;	// the chest's cell
	LevelData.Bonus type;
	bool opened;

	void Awake(){
		hide ();
	}

	public void setType(LevelData.Bonus type){
		this.type = type;
	}

	public LevelData.Bonus getType(){
		return type;
	}

	void OnTriggerEnter2D(Collider2D other){
		// An opened chest stays where it is, open.
		if (!opened && isHead (other)) {
			opened = true;
			GameLogic.openChest (id, gameObject);
		}
	}
}
