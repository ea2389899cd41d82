/*
 * Switches one rating dot between its active and inactive colours.
 */
using UnityEngine;

public class dotScript : MonoBehaviour
{

	public Color activeColor;
	public Color inactiveColor;
	public SpriteRenderer r;

	public void activate() {
		r.color = activeColor;
	}

	public void deactivate(){
		r.color = inactiveColor;
	}
}
