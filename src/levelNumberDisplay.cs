/*
 * Shows the current level as a 1-based, zero-padded three-digit number; for example, index 6
 * becomes "007".
 */
using UnityEngine;
using UnityEngine.UI;

public class levelNumberDisplay : MonoBehaviour {

    public Text text;
    // Use this for initialization
    void Awake () {
		
	}
    void Start()
    {
        string number = (LEVELS_GLOBAL.getCurrentLevel() + 1).ToString();

        number = number.PadLeft(3, '0');
        text.text = number;
    }
}
