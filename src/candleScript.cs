using UnityEngine;
using DG.Tweening;

public class candleScript : MonoBehaviour
{
	GameObject flame;
	// Use this for initialization
	void Awake ()
	{
		// The first child must be the flame.
		flame = transform.GetChild(0).gameObject;
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void lightUp(float delay) 
	{

		transform.gameObject.GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, 1.5f).SetDelay(delay);
		// From() grows the flame from zero to its current scale after the same delay as the sprite
		// fade.
		flame.transform.DOScale(Vector2.zero, 0.75f).From().SetEase(Ease.OutBounce).SetDelay(delay);
		flame.SetActive(true);
	}
}
