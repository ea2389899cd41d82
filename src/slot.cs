/*
 * Holds an integer id, settable from outside, and returns it through getID.
 */
using UnityEngine;

public class slot : MonoBehaviour {

	public int id;

	public int getID(){
		return id;
	}

}
