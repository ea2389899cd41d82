// The bonus (a skull or a hint) that pops up above an opened chest, rises, fades and goes away.
using UnityEngine;
using DG.Tweening;

public class BonusScript : MonoBehaviour {

	public void showBonus(){
		transform.DOScale (Vector3.zero, 0.3f).From ().SetEase (Ease.OutBack);
		transform.DOMoveY (transform.position.y + 100, 1.2f).SetEase (Ease.OutSine);
		GetComponent<SpriteRenderer> ().DOFade (0, 0.6f).SetDelay (0.6f).SetEase (Ease.InSine).OnComplete (remove);
	}

	void remove(){
		Destroy (gameObject);
	}
}
