// On every snake piece sprite: the piece is masked (not drawn) while the head is over it, until it
// is shown whole (the entry hole, the tail once the snake has left the entry cell, the hole and
// the tail at a teleport). Pieces the snake has passed are replaced by Spine pieces anyway.
using UnityEngine;
using DG.Tweening;

public class TileMaskingScript : MonoBehaviour {

	public bool fullshown;
	SpriteRenderer rend;

	void Awake(){
		rend = GetComponent<SpriteRenderer> ();
	}

	void Update(){
		rend.enabled = fullshown;
	}

	/// <summary>
	/// Also activates a piece created hidden (the hole-in). The piece unfolds along the axis of dir.
	/// </summary>
	public void showWhole(SnakeManager.SnakeDirection dir){
		if (fullshown) {
			return;
		}
		fullshown = true;
		gameObject.SetActive (true);
		bool horizontal = dir == SnakeManager.SnakeDirection.LEFT_RIGHT || dir == SnakeManager.SnakeDirection.RIGHT_LEFT;
		transform.DOScale (horizontal ? new Vector3 (0, 1, 1) : new Vector3 (1, 0, 1), 0.15f).From ();
	}
}
