/*
 * Each physics step reads the shared countdown from TimerScript, caps it at 99.9 for the
 * one-decimal display, picks a skull icon from the current level's three thresholds, and drains a
 * progress bar. Bonus time goes to TimerScript, pulses the timer object and refills the bar by a
 * matching fraction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GUITimer : MonoBehaviour {

  public Text text;

  public GameObject[] skulls;

  public Image progressBar;

  public GameObject timerGO;

  public timerDeseparate timerTxt;


  float time;
  float[] thr;

  int rate = 3;

  bool hurryUpped;


  /// <summary>
  /// Bar fill fraction, never above 1; it drains at 1/threshold-2 per second.
  /// </summary>
  float tLeft = 1;
  float speed = 1f;


  void FixedUpdate () {
    time = TimerScript.getTime ();
    if(time > 99.9f) {
      time = 99.9f;
    }
    timerTxt.setTime (time.ToString("F1"));
    updateRate (time);

    updateProgress ();
  }

  public void addBonusTime(float bonus) {
    TimerScript.addBonusTime (bonus);
    timerGO.transform.DOScale(new Vector3(3,3,3), 0.15f).SetEase(Ease.InOutSine).OnComplete(reset);
    // For example, a bonus of 5 against a threshold of 20 adds 0.25 to the fill.
    float t = bonus / LEVELS_GLOBAL.getCurrentLvlRateThr (2);
      if(tLeft + t > 1) {
        tLeft = 1;
      } else {
        tLeft += t;
      }
  }
  void reset() {
    timerGO.transform.DOScale(Vector3.one, 0.15f).SetEase(Ease.InOutSine);
  }

  void updateProgress() {
    if(!TimerScript.pause) {
      speed = 1/LEVELS_GLOBAL.getCurrentLvlRateThr (2);
      tLeft -= Time.deltaTime * speed;
      progressBar.fillAmount = tLeft;
    }
  }

  public void setRateTh(float[] thr) {
    this.thr = thr;
  }
  void updateRate(float t) {
    // Below threshold 0 gives rate 3, below 1 gives 2, below 2 gives 1 with the hurry-up fired
    // once per instance, otherwise 0.
    if (time < LEVELS_GLOBAL.getCurrentLvlRateThr (2)) {
      if (time < LEVELS_GLOBAL.getCurrentLvlRateThr (1)) {
        if (time < LEVELS_GLOBAL.getCurrentLvlRateThr (0)) {
          this.rate = 3; setRate (this.rate);
        } else {
          this.rate = 2; setRate (this.rate);
        }
      } else {
        if(!hurryUpped) {
          GameLogic.fireHurryUp ();
          hurryUpped = true;
        }
        this.rate = 1; setRate (this.rate);
      }
    } else {
      this.rate = 0; setRate (this.rate);
    }
  }


  public void setRate(int r) {
    for(int i = 0; i < skulls.Length; i++) {
      // Only skull r stays active; an out-of-range r hides every skull.
      if (i == r) {
        skulls [i].SetActive (true);
      } else {
        skulls [i].SetActive (false);
      }
    }
  }
  void hideAllSkulls() {
    foreach (GameObject skull in skulls) {
      skull.SetActive (false);
    }
  }

  public void showGUITimer(float delay) {
    // Starts from zero so the elastic tween grows it in after the delay.
    gameObject.transform.localScale = Vector3.zero;
    gameObject.transform.DOScale (Vector3.one, 1f).SetDelay (delay).SetEase (Ease.OutElastic);
  }
  public void hideGUITimer(float delay) {
    gameObject.transform.localScale = Vector3.one;
    gameObject.transform.DOScale (Vector3.zero, 0.5f).SetDelay (delay).SetEase (Ease.InBack);
  }
}
