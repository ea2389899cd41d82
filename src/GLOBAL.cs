// Shared colours, the player's settings, the active scene and small helpers.
using UnityEngine;

public static class GLOBAL {

	[System.Serializable]
	public class SETTINGS {
		public bool musicMute;
		public bool soundsMute;
	}

	public enum SCENE { TITLE, LEVEL, GAME }

	// Start and end of every fade: white, see-through or not.
	public static Color transparent = new Color (1f, 1f, 1f, 0f);
	public static Color opaque = new Color (1f, 1f, 1f, 1f);
	// Selected and unselected menu text.
	public static Color activeTxt = new Color (1f, 0.85f, 0.45f, 1f);
	public static Color inactiveTxt = new Color (0.63f, 0.63f, 0.6f, 1f);

	public static SCENE activeScene;
	// Vignette radius units per second.
	public static float vignetteFadeSpeed = 0.25f;

	static SETTINGS current;

	/// <summary>
	/// Loaded from the saved file on first use; with no file, music and sounds are on.
	/// </summary>
	public static SETTINGS settings {
		get {
			if (current == null) {
				current = new SETTINGS ();
				SaveLoad.LoadSettings ();	// replaces current through the setter when a file exists
			}
			return current;
		}
		set {
			current = value;
		}
	}

	public static void setActScene(SCENE scene){
		activeScene = scene;
	}

	/// <summary>
	/// Maps value linearly from fromStart..fromEnd onto toStart..toEnd, e.g.
	/// ConvertRange(80, -80, 1.9f, 4.57f, 0) is 3.235.
	/// </summary>
	public static float ConvertRange(float fromStart, float fromEnd, float toStart, float toEnd, float value){
		return toStart + (value - fromStart) * (toEnd - toStart) / (fromEnd - fromStart);
	}
}
