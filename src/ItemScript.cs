// Base of the board items tagged "Item" (keys, doors, buttons, chests, spikes): hidden until the
// level-start sequence shows them one after another.
using UnityEngine;

public class ItemScript : MonoBehaviour {

	public virtual void show(){
		GetComponent<Renderer> ().enabled = true;
		// Child 0 is the colour mark, which keyColorize.setColor hid; chests have none.
		if (transform.childCount > 0) {
			transform.GetChild (0).gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// For the subclasses' Awake.
	/// </summary>
	protected void hide(){
		GetComponent<Renderer> ().enabled = false;
	}

	/// <summary>
	/// Only the head's own collider counts, as for waypoints.
	/// </summary>
	protected bool isHead(Collider2D other){
		return other == GameObject.FindGameObjectWithTag ("Head").GetComponent<CircleCollider2D> ();
	}
}
