// One-shot sound effects of the menus and the game, silent when sounds are muted.
using UnityEngine;

public class TitleScreenAudio : MonoBehaviour {

	public AudioSource source;
	public AudioClip menuClick, menuSelect, waypoint;
	public AudioClip[] thunder;

	public void playMenuClickSound(){
		play (menuClick);
	}

	public void playMenuSelectSound(){
		play (menuSelect);
	}

	public void playWaypointSound(){
		play (waypoint);
	}

	public void playRandomThunder(){
		play (thunder [Random.Range (0, thunder.Length)]);
	}

	void play(AudioClip clip){
		// The mute flag is read on every call.
		if (!GLOBAL.settings.soundsMute) {
			source.PlayOneShot (clip);
		}
	}
}
