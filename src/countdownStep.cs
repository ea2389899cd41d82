/*
 * A countdown number that, after its delay, snaps to a large mirrored scale, fades in and shrinks
 * to -300,300, then grows to -500,500 while fading out. complete kills its transform tweens and
 * runs that exit without waiting.
 */
using UnityEngine;
using DG.Tweening;

public class countdownStep : MonoBehaviour
{

	private MeshRenderer r;
	private Color col = Color.white;
	// Use this for initialization
	void Awake ()
	{
		r = GetComponent<MeshRenderer> ();
		r.sortingLayerName = "UI";
		r.sortingOrder = 0;
		r.material.color = GLOBAL.transparent; 
		r.enabled = false;
	}

	void Start() {
		r.material.color = GLOBAL.transparent; 
	}

	public void show(float delay) {
		transform.DOScale (new Vector2 (-300, 300), 0.35f).SetEase (Ease.OutExpo).OnComplete (hide).SetDelay(delay).OnStart (prep);
	}

	void prep() {
		r.enabled = true;
		transform.localScale = new Vector3(-1500, 1500, 1);
		// These set DOTween's global defaults, so they affect every later tween that relies on
		// them, not just this one.
		DOTween.defaultEaseOvershootOrAmplitude = 0.05f;
			DOTween.defaultEasePeriod = 0.65f;
		r.materials [0].DOColor (GLOBAL.opaque, 0.2f);
	}

	public void hide() {

		transform.DOScale(new Vector2(-500,500),0.45f).SetEase(Ease.OutExpo).SetDelay(0.35f);
		r.materials[0].DOColor(GLOBAL.transparent,0.45f).SetEase(Ease.OutExpo).SetDelay(0.35f);
	}

	public void quickHide() {
		transform.DOScale(new Vector2(-500,500),0.45f).SetEase(Ease.OutExpo);
		r.materials[0].DOColor(GLOBAL.transparent,0.45f).SetEase(Ease.OutExpo);
	}

	void inactive() {
		Destroy (gameObject);
	}

	public void complete() {		
		transform.DOKill (false);
		quickHide ();
	}
}
