using UnityEngine;

public class teleportAudioScript : MonoBehaviour {

	public AudioSource source;
	public AudioClip sound;
	
	/// <summary>
	/// Plays the assigned clip once on its audio source unless sounds are muted.
	/// </summary>
	public void playSound(){
		if (!GLOBAL.settings.soundsMute) {
			source.PlayOneShot (sound);
		}
	}
}
