/*
 * Plays a one-shot glow: the sprite grows from zero to 3.2 scale while fading back to its authored
 * colour over 0.25 s, then shrinks and fades out over 0.5 s and destroys its GameObject.
 */
using UnityEngine;
using DG.Tweening;

public class ActivationGlow : MonoBehaviour {

	Vector2 scale;
	SpriteRenderer rend;
	Color color;

	void Awake()
	{
		scale = new Vector2 (3.2f, 3.2f);

		rend = this.GetComponent<SpriteRenderer> ();
		color = rend.color;
	}

	void Start()
	{
		this.gameObject.transform.localScale = Vector2.zero;
		rend.color = GLOBAL.transparent;

		scaleUp ();
	}

	public void scaleUp()
	{
        
		rend.DOColor (color, 0.25f);
		this.gameObject.transform.DOScale (scale, 0.25f).OnComplete (scaleDown).SetEase (Ease.OutBack);
	}

	void scaleDown()
	{
        
		rend.DOColor (GLOBAL.transparent, 0.5f);
		gameObject.transform.DOScale (Vector2.zero, 0.5f).OnComplete (delete).SetEase (Ease.InBack);
	}

	void delete()
	{
        
		Destroy (this.gameObject);
	}
}
