/*
 * Colours three rating dots from the saved rate for the current level, so rate 2 lights dots 0 and
 * 1; any exception along the way hides the whole object.
 */
using UnityEngine;

public class bestScore : MonoBehaviour
{

	public dotScript[] dots;
	private int rate;

	// Use this for initialization
	void Awake ()
	{
		try
		{   
			rate = PLAYER_PROGRESS.progressData.progress[LEVELS_GLOBAL.getCurrentLevel()].rate;
			for (int i = 0; i < 3; i++)
			{

				if (i < rate)
				{
					dots[i].activate();

				}
				else
				{
					dots[i].deactivate();
				}

			}

		}
		catch (System.Exception)
		{        
			gameObject.SetActive(false);
		}
	}
}
