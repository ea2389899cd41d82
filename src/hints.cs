/*
 * On Awake, activates the first numOfHints of three dots and deactivates the rest; with numOfHints
 * at 0, all three are off.
 */
using UnityEngine;

public class hints : MonoBehaviour {
    public dotScript[] dots;
    private int numOfHints = 0;
    // Use this for initialization
    void Awake () {
        for(int i = 0; i < 3; i++)
        {
            if (i < numOfHints)
            {
                dots[i].activate();
            }
            else
            {
                dots[i].deactivate();
            }
        }
	}
}
