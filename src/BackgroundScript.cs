/*
 * Fades a sprite's material between its starting colour and transparent; it starts transparent
 * unless showOnStart is set, and show and hide each tween after a delay.
 */
using UnityEngine;
using DG.Tweening;

public class BackgroundScript : MonoBehaviour {

	public bool showOnStart;
	SpriteRenderer sprite;
	Color initColor;
	
	void Awake()
	{
		sprite = this.GetComponent<SpriteRenderer> ();
		initColor = sprite.material.color;
	}

	void Start()
	{
		if(!showOnStart) sprite.material.color = GLOBAL.transparent;
	}

	public void show(float delay, float duration)
	{
		sprite.material.DOColor (initColor, duration).SetDelay (delay);
	}

	public void hide(float delay, float duration)
	{
		sprite.material.DOColor (GLOBAL.transparent, duration).SetDelay (delay);
	}

}
