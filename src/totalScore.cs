/*
 * Shows the player's total from PLAYER_PROGRESS as text padded to three digits. After skulls are
 * added it re-reads the total and pulses the text to triple size and back, while showTS and hideTS
 * pop the whole object in or out after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class totalScore : MonoBehaviour {

	public Text text;
	// Use this for initialization
	void Start () {
		setScore ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setScore(){
		int s = PLAYER_PROGRESS.getTotalScore ();
		// For example, 7 shows as "007", and values over 999 keep all their digits.
		text.text = s.ToString ().PadLeft (3, '0');
	}

	public void addScore(int n){
		PLAYER_PROGRESS.addSkulls (n);
		setScore ();
		text.transform.DOScale (new Vector3 (3f, 3f, 3f), 0.15f).SetEase(Ease.InOutSine).OnComplete (reset);
	}

	public void updateScore(){
		setScore ();
	}

	void reset(){
		text.transform.DOScale (Vector3.one, 0.15f).SetEase(Ease.InOutSine);
	}

	public int getScore(){
		return PLAYER_PROGRESS.getTotalScore ();
	}

	public void showTS(float delay){
		gameObject.transform.localScale = Vector3.zero;
		gameObject.transform.DOScale (Vector3.one, 1f).SetDelay (delay).SetEase(Ease.OutElastic);
	}

	public void hideTS(float delay){
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.DOScale (Vector3.zero, 0.5f).SetDelay (delay).SetEase(Ease.InBack);
	}
}
