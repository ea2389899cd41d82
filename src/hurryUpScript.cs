/*
 * Shows a warning banner. show slides it in to x 966 over 0.25 s, then a flash sequence toggles
 * the vignette and the camera's colour-correction effect. One second later, hide clears the
 * animation, slides the banner back to x 1586 and deactivates it. The parameterless show also
 * plays a random thunder sound.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class hurryUpScript : MonoBehaviour {

    SkeletonAnimation skeleton;
    public TitleScreenAudio audio;
    GameObject vig;
    float initX = 1586;
    float targetX = 966;
    /// <summary>
    /// Set to 6 at the start of each flash sequence, before it is read.
    /// </summary>
    int flashCount = 4;

	// Use this for initialization
	void Awake () {
        skeleton = GetComponent<SkeletonAnimation>();
        vig = GameObject.FindGameObjectWithTag("vignette");
    }
	
	public void show(int i)
    {
        skeleton.state.SetAnimation(0, "animation", true);
        if (i == 0)
        {
            // Stops any running slide where it is, without its callback, so a slide-out's
            // deactivate does not switch the banner off.
            transform.DOKill();
            transform.DOMoveX(targetX, 0.25f).OnComplete(flashRock).SetEase(Ease.OutSine);
        }
        else
        {
            transform.DOKill();
            transform.DOMoveX(targetX, 0.25f).OnComplete(flashShovel).SetEase(Ease.OutSine);
        }
    }
    public void show()
    {
        skeleton.state.SetAnimation(0, "animation", true);
        audio.playRandomThunder();
        transform.DOKill();
        transform.DOMoveX(targetX, 0.25f).OnComplete(flash).SetEase(Ease.OutSine);
    }

    void flashRock()
    {
        flashCount = 6;
        InvokeRepeating("lightn", 0, 0.04f);

        Invoke("hide", 1f);
    }
    void flashShovel()
    {
        flashCount = 6;
        InvokeRepeating("lightn", 0, 0.04f);

        Invoke("hide", 1f);
    }
    void flash()
    {
        flashCount = 6;
        InvokeRepeating("lightn", 0, 0.04f);

        Invoke("hide", 1f);
    }
    void lightn()
    {
        // The decrement comes before the check, and the toggle still runs on the cancelling call.
        // So flashCount 6 gives six toggles 0.04 s apart, and because six is even, the vignette
        // and colour correction end as they started.
        flashCount--;
        if (flashCount == 0)
        {
            CancelInvoke("lightn");
        }
        vig.SetActive(!vig.activeSelf);
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = !Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled;
    }
    public void hide()
    {
        skeleton.state.ClearTracks();
        transform.DOMoveX(initX, 0.25f).OnComplete(deactivate).SetEase(Ease.InSine);

    }

    void deactivate()
    {
        gameObject.SetActive(false);
    }
}
