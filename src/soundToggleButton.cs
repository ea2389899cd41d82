/*
 * Toggles sound muting. Awake mirrors GLOBAL.settings.soundsMute into the button's state, and
 * every turnOn or turnOff stores the flag and saves settings, so setup also saves on each wake.
 */
using UnityEngine;

public class soundToggleButton : settingsToggleButton {

	public override void Awake(){
		base.Awake ();
		setup ();
	}

	// Use this for initialization
	void Start () {
		
	}

	public void setup(){
		if (GLOBAL.settings.soundsMute) {
			turnOff ();
			active = false;
		} else {
			turnOn ();
			active = true;
		}
	}

	public override void turnOff(){
		base.turnOff ();
		GLOBAL.settings.soundsMute = true;
		SaveLoad.SaveSettings ();
	}

	public override void turnOn(){
		base.turnOn ();
		GLOBAL.settings.soundsMute = false;
		SaveLoad.SaveSettings ();
	}
}
