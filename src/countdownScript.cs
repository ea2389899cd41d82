/*
 * Schedules the countdown steps one second apart and the go signal after the last, so three steps
 * show at 0, 1 and 2 s and go at 3 s. Once started, any key except H completes all steps at once
 * and starts go immediately.
 */
using UnityEngine;

public class countdownScript : MonoBehaviour
{

	public countdownStep[] countdownSteps;
	public GoController go;

	private int steps;
	private float delay;
	private bool skipEnabled;

	// Update is called once per frame
	void Update ()
	{
		if (Input.anyKeyDown && skipEnabled && !Input.GetKeyDown(KeyCode.H))
		{
			breakCountdown();
		}		
	}

	void Awake() 
	{
		delay = 1;
		steps = countdownSteps.Length;
	}

	public void startCountdown() 
	{
		skipEnabled = true;
		for (int i = 0; i < countdownSteps.Length; i++) {
			countdownSteps[i].show(i * delay);
		}

		go.show(steps * delay);
	}

	void breakCountdown() {

		for (int i = 0; i < countdownSteps.Length; i++) {
			try {
				countdownSteps[i].complete();
			}
			catch (System.Exception)
			{
				
			}
		}

		go.quickStart();
	        
	}

}
