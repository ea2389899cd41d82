// One marker of a hint path: it lights up after its delay and stays; the path's last marker then
// keeps pulsing to mark the end.
using UnityEngine;
using DG.Tweening;

public class HintScript : MonoBehaviour {

	SpriteRenderer rend;

	void Awake(){
		rend = GetComponent<SpriteRenderer> ();
		rend.color = GLOBAL.transparent;
	}

	public void play(float delay){
		rend.DOFade (1, 0.3f).SetDelay (delay);
	}

	public void playLast(float delay){
		rend.DOFade (1, 0.3f).SetDelay (delay).OnComplete (pulse);
	}

	void pulse(){
		rend.DOFade (0.4f, 0.6f).SetLoops (-1, LoopType.Yoyo);
	}
}
