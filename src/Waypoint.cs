/*
 * Waypoint pickup: when the collider cached from the object tagged Head enters this trigger, the
 * waypoint reports its id to GameLogic and destroys itself.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{

	private CircleCollider2D snakeCollider;
	public int id;
	
	// Use this for initialization
	void Awake ()
	{
		snakeCollider = GameObject.FindGameObjectWithTag("Head").GetComponent<CircleCollider2D>();
	}
	
	void OnTriggerEnter2D(Collider2D other) {
	
		if (other == snakeCollider) 
		{
			GameLogic.collectWaypoint(id);
			eatIt();
		}
	}

	void eatIt() {
		Destroy (this.gameObject);
	}

	void destroy() {
	}
}
