// The level stopwatch on Time.time. Only its static members are used; no instance is needed.
using UnityEngine;

public class TimerScript : MonoBehaviour {

	// True while the stopwatch is stopped.
	public static bool pause = true;

	static float counted;		// seconds counted before the current run
	static float runningSince;	// Time.time when the current run started

	/// <summary>
	/// Back to zero, stopped.
	/// </summary>
	public static void resetTime(){
		counted = 0;
		runningSince = 0;
		pause = true;
	}

	public static void timePlay(){
		if (pause) {
			runningSince = Time.time;
			pause = false;
		}
	}

	public static void timePause(){
		if (!pause) {
			counted += Time.time - runningSince;
			pause = true;
		}
	}

	/// <summary>
	/// Seconds played, paused spans left out.
	/// </summary>
	public static float getTime(){
		if (pause) {
			return counted;
		}
		return counted + Time.time - runningSince;
	}

	/// <summary>
	/// Takes seconds off the time played.
	/// </summary>
	public static void addBonusTime(float seconds){
		counted -= seconds;
	}
}
