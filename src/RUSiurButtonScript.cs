/*
 * Toggles a button between active and inactive looks with two sprite renderers and the label
 * colour, and animates the GameObject passed in with DOTween scale tweens for select, deselect and
 * press.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RUSiurButtonScript : MonoBehaviour {

	public SpriteRenderer active;
	public SpriteRenderer inactive;

	void Awake()
	{
	}

	public void buttonSelect( GameObject b )
	{
		// Pulses endlessly between the current scale and 1.1, each half-cycle taking 0.25 s.
		b.transform.DOScale( new Vector3( 1.1f, 1.1f, 1.1f ), 0.25f ).SetEase( Ease.InOutSine ).SetLoops( int.MaxValue, LoopType.Yoyo );
		active.enabled = true;
		inactive.enabled = false;
		// Expects a Text component on the first child of b.
		b.transform.GetChild(0).GetComponent<Text>().color = GLOBAL.activeTxt;
	}

	public void buttonDeselect( GameObject b )
	{
		b.transform.DOComplete();
		b.transform.DOScale( Vector3.one, 0.1f ).SetEase( Ease.OutSine );
		active.enabled = false;
		inactive.enabled = true;
		b.transform.GetChild(0).GetComponent<Text>().color = GLOBAL.inactiveTxt;
	}

	public void buttonDown( GameObject b )
	{
		// Shrinks to 0.95 over 0.15 s and leaves the button at that scale.
		b.transform.DOScale( new Vector3( 0.95f, 0.95f, 0.95f ), 0.15f ).SetEase( Ease.InOutSine );
	}

}
