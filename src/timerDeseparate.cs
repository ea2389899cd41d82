/*
 * Writes single characters of a time string into separate Text digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerDeseparate : MonoBehaviour {

	public Text o1, o2, d1, d2;

	public void setTime(string time){
		// For example, "12:34" gives 1, 2, 3, while the shorter "5:07" pads o1 with "0" to give 0,
		// 5, 0.
		if (time.Length > 3) {
			o1.text = time [0].ToString ();
			o2.text = time [1].ToString ();
			d1.text = time [3].ToString ();
		} else {
			o1.text = "0";
			o2.text = time[0].ToString();
			d1.text = time[2].ToString();
		}
	}
}
