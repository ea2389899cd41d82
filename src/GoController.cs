// The countdown's last step, "go": when it shows, the entry hole appears and the snake can move.
using UnityEngine;
using DG.Tweening;

public class GoController : MonoBehaviour {

	private MeshRenderer r;
	private bool started;

	void Awake(){
		r = GetComponent<MeshRenderer> ();
		r.sortingLayerName = "UI";
		r.material.color = GLOBAL.transparent;
		r.enabled = false;
	}

	/// <summary>
	/// Same pop as countdownStep.show.
	/// </summary>
	public void show(float delay){
		transform.DOScale (new Vector2 (-300, 300), 0.35f).SetEase (Ease.OutExpo).OnComplete (hide).SetDelay (delay).OnStart (prep);
	}

	/// <summary>
	/// The countdown calls this on every skipping key, also after "go"; only the first call counts.
	/// </summary>
	public void quickStart(){
		if (started) {
			return;
		}
		transform.DOKill ();
		prep ();
		hide ();
	}

	void prep(){
		r.enabled = true;
		transform.localScale = new Vector3 (-1500, 1500, 1);
		r.material.DOColor (GLOBAL.opaque, 0.2f);
		started = true;
		GameLogic.showHole ();
		GameLogic.enableSnake ();
	}

	void hide(){
		transform.DOScale (new Vector2 (-500, 500), 0.45f).SetEase (Ease.OutExpo).SetDelay (0.35f);
		r.material.DOColor (GLOBAL.transparent, 0.45f).SetEase (Ease.OutExpo).SetDelay (0.35f);
	}
}
