// HUD count of the stored hints, beside the timer and the skull score.
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GUIHint : MonoBehaviour {

	public Text text;

	void Start(){
		setHint ();
	}

	public void setHint(){
		text.text = PLAYER_PROGRESS.getHintNumber ().ToString ();
	}

	public void addHint(int count){
		// Stored before redrawing, so the label shows the new count.
		PLAYER_PROGRESS.addHints (count);
		setHint ();
	}

	public void showGUIHint(float delay){
		gameObject.transform.localScale = Vector3.zero;
		gameObject.transform.DOScale (Vector3.one, 1f).SetDelay (delay).SetEase (Ease.OutElastic);
	}

	public void hideGUIHint(float delay){
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.DOScale (Vector3.zero, 0.5f).SetDelay (delay).SetEase (Ease.InBack);
	}
}
