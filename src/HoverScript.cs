// The highlight behind the selected menu entry; the menus move it and ask it to fade in or out.
using UnityEngine;
using DG.Tweening;

public class HoverScript : MonoBehaviour {

	SpriteRenderer rend;

	void Awake(){
		rend = GetComponent<SpriteRenderer> ();
		rend.color = GLOBAL.transparent;
	}

	public void show(){
		rend.DOKill ();
		rend.DOFade (1, 0.25f);
	}

	public void hide(float delay, float duration){
		rend.DOKill ();
		rend.DOFade (0, duration).SetDelay (delay);
	}
}
