/*
 * Debug overlay that draws each active touch's finger id, phase, tap count and position in red, in
 * a 300-pixel column chosen by finger id.
 */
using UnityEngine;

public class touchCount : MonoBehaviour {

	GUIStyle style;

	void Start () {
		style = new GUIStyle ();
		style.normal.textColor = Color.red;
		// The size is truncated before multiplying, so an orthographic size of 5.6 gives a font
		// size of 20.
		style.fontSize = (int)Camera.main.orthographicSize * 4;
	}

	void OnGUI(){
		foreach (Touch t in Input.touches) {
			string msg = string.Empty;
			msg += "ID: " + t.fingerId + "\n";
			msg += "Phase: " + t.phase.ToString () + "\n";
			msg += "TapCount: " + t.tapCount + "\n";
			msg += "Pos X: " + t.position.x + "\n";
			msg += "Pos Y: " + t.position.y + "\n";

			int i = t.fingerId;
			GUI.Label (new Rect (300 * i, 0, 300, 150), msg, style);
		}
	}
}
