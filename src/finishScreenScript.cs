/*
 * Drives the end-of-level results panel. The caller fills it through updateTime, updateRate and
 * setDescription, then calls popUp. popUp scales the panel in, picks the ribbon by the rating,
 * starts the rating animation shortly after and replays a rating sound every three seconds until
 * popDown. The menu, retry and next handlers share the clicked flag, so only the first press acts:
 * it shrinks the panel, calls GameLogic.quit and switches scene one second later.
 * selectionDisabled also stops a key that is already held when the panel opens from navigating it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class finishScreenScript : MonoBehaviour {

    public Color textColor = new Color(0.58f, 0.58f, 0.58f);
    public GameObject activeButton;
    public Text timeDisplay;
    private float popUpDuration = 0.75f;
    private float popDownDuration = 0.35f;
    public SkeletonAnimation anim;
    public Renderer r;
    public Text comment;
    public GameObject spajnAnim;
    public SkeletonAnimation szarfaSkel;
    public GameObject[] comments;
    public GameObject spajnA;
    public GameObject spajnB;
    public GameObject spajnC;
    public GameObject nextB;
    public GameObject menuB;
    public GameObject retryB;

    public AudioSource source;
    public AudioClip audioThree;
    public AudioClip audioOne;
    public AudioClip audioTwo;

    public TitleScreenAudio audioCtrl;
    /// <summary>
    /// True while a key held at Start is being ignored; navigation events stay off until the next
    /// fresh key press.
    /// </summary>
    bool selectionDisabled;
    private bool overTime;

    public bool rateUpdated;

    public Vector3 scale;
    private int rate;
    private bool dd;

    /// <summary>
    /// Blocks every button handler while true. Start and the first accepted press set it, and only
    /// enableClicked clears it.
    /// </summary>
    public bool clicked;
    private string time;

    // Update is called once per frame
    void Update () {
        if (GLOBAL.settings.soundsMute)
        {
            source.mute = true;
        }
        else
        {
            source.mute = false;
        }
        if (anim.state.GetCurrent(0) != null)
        {
            Spine.TrackEntry tr = anim.state.GetCurrent(0);
            // Track time in 30 fps frames. The renderer turns on once this rounds above 1, which
            // is from about 0.05 s into the animation.
            int f = Mathf.RoundToInt(tr.time * 30);
            if (f > 1)
            {
                r.enabled = true;
            }
        }



        // The first key press after Start's held-key check restores navigation. If that press is
        // Submit and clicks are allowed, it acts as the next button.
        if (selectionDisabled && Input.anyKeyDown)
        {
            enableSelection();
            if (Input.GetButtonDown("Submit") && !clicked)
            {
                nextPressed();
            }
        }
    }
    void Awake()
    {
        r.enabled = false;
        spajnA.SetActive(false);
        spajnB.SetActive(false);
        spajnC.SetActive(false);
    }
    void Start()
    {
        clicked = true;
        // Without this, a key still held from gameplay would start navigating the panel as soon as
        // it appears.
        if (Input.anyKey)
        {
            disableSelection();
        }
        // On the last level clicks stay blocked, because popUp hands over to the congratulations
        // screen instead.
        if (!LEVELS_GLOBAL.isLast())
        {
            Invoke("enableClicked", 0.45f);
        }
    }
    void enableClicked()
    {
        clicked = false;
    }
    /// <summary>
    /// Stores the rating that popUp, showRates and playSound read, so it must be called before
    /// popUp. For ratings 0 to 3 it activates the matching entry of comments and fades it in over
    /// 0.35 s after a 0.5 s delay. Any other value is stored but shows no comment.
    /// </summary>
    public void updateRate(int r)
    {
        comment.color = GLOBAL.transparent;
        float delay = 0.5f;
        rate = r;
        if (r == 3)
        {
            comments[3].SetActive(true);
            comments[3].GetComponent<SpriteRenderer>().color = GLOBAL.transparent;
            comments[3].GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, 0.35f).SetDelay(delay); 
        }
        else if (r == 2)
        {
            comments[2].SetActive(true);
            comments[2].GetComponent<SpriteRenderer>().color = GLOBAL.transparent;
            comments[2].GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, 0.35f).SetDelay(delay); 
        }
        else if (r == 1)
        {
            comments[1].SetActive(true);
            comments[1].GetComponent<SpriteRenderer>().color = GLOBAL.transparent;
            comments[1].GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, 0.35f).SetDelay(delay);
        }
        else if (r == 0)
        {
            comments[0].SetActive(true);
            comments[0].GetComponent<SpriteRenderer>().color = GLOBAL.transparent;
            comments[0].GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, 0.35f).SetDelay(delay);
        }
    }
    public void popUp()
    {
        // All three ribbons are cleared before one is chosen: rating 3 shows spajnC, rating 2
        // shows spajnB, and ratings 1 and 0 both show spajnA.
        spajnA.SetActive(false);
        spajnB.SetActive(false);
        spajnC.SetActive(false);
        if (rate == 3)
        {
            spajnC.SetActive(true);
        }
        else if (rate == 2)
        {
            spajnB.SetActive(true);
        }
        else if (rate == 1)
        {
            spajnA.SetActive(true);
        }
        else if (rate == 0)
        {
            spajnA.SetActive(true);
        }

        szarfaSkel.state.SetAnimation(0, "open", false);

        // Starting from zero lets the 0.75 s elastic tween grow the panel to the inspector-set
        // scale with an overshoot.
        this.gameObject.transform.localScale = Vector3.zero;

        transform.DOScale(scale, popUpDuration).SetEase(Ease.OutElastic);

        Invoke("showRates", 0.25f);

        // The first sound plays immediately and then every 3 s; popDown's CancelInvoke is what
        // stops it.
        InvokeRepeating("playSound", 0, 3);

        // On the last level the description is cleared (the time line remains unless overTime is
        // set), no button is offered as the default, and after 1.5 s the panel closes and the
        // congratulations screen is shown.
        if (LEVELS_GLOBAL.isLast())
        {
            setDescription(string.Empty);
            activeButton = null;
            Invoke("showCongrats", 1.5f);
        }
    }
    void showCongrats()
    {
        popDown();
        GameLogic.showCongrats();
        GameLogic.eventSystem.SetSelectedGameObject(GameLogic.congrat.transform.GetChild(0).GetChild(1).gameObject);
    }
    /// <summary>
    /// Plays the rating's intro once on track 0 and, when it completes, loops the matching idle on
    /// track 1; rating 0 has no animation here. rateUpdated is consumed on first use, so the score
    /// glow appears only once per setting.
    /// </summary>
    public void showRates()
    {
        if (rate == 3)
        {
            anim.state.SetAnimation(0, "3-in", false).Complete += delegate
            {
                anim.state.SetAnimation(1, "3-idle", true);
            };
        }
        else if (rate == 2)
        {
            anim.state.SetAnimation(0, "2-in", false).Complete += delegate
            {
                anim.state.SetAnimation(1, "2-idle", true);
            };
        }
        else if (rate == 1)
        {
            anim.state.SetAnimation(0, "1-in", false).Complete += delegate
            {
                anim.state.SetAnimation(1, "1-idle", true);
            };
        }
        if (rateUpdated)
        {
            GameLogic.showGlowOnScore();
            rateUpdated = false;
        }
    }
    public void playSound()
    {
        if (rate == 3)
        {
            source.PlayOneShot(audioThree);
        }
        else if (rate == 2)
        {
            source.PlayOneShot(audioTwo);
        }
        else if (rate == 1)
        {
            source.PlayOneShot(audioOne);
        }
        else if (rate == 0)
        {
            source.PlayOneShot(audioOne);
        }
    }

    void enableSelection()
    {
        selectionDisabled = false;
        GameLogic.eventSystem.sendNavigationEvents = true;
    }

    void disableSelection()
    {
        selectionDisabled = true;
        GameLogic.eventSystem.sendNavigationEvents = false;
    }

    /// <summary>
    /// Returns the 0.35 s shrink duration so callers can wait for the panel to close. The scale is
    /// set to full first, so the shrink starts from full size.
    /// </summary>
    public float popDown()
    {
        this.gameObject.transform.localScale = scale;

        transform.DOScale(Vector3.zero, popDownDuration).SetEase(Ease.InBack).OnComplete(turnOff);

        CancelInvoke("playSound");

        return popDownDuration;
    }

    void turnOff()
    {
        r.enabled = false;
    }

    public void menuPressed()
    {
        // clicked is set first so that repeated presses do nothing. The scene change comes 1 s
        // later, after the 0.35 s shrink has finished.
        if (!clicked)
        {
             clicked = true;
           popDown();
            GameLogic.quit();
            audioCtrl.playMenuClickSound();
            Invoke("backToMenu", 1);
        }
    }

    public void retryPressed()
    {
        if (!clicked)
        {
            clicked = true;
            audioCtrl.playMenuClickSound();
            popDown();
            GameLogic.quit();
            Invoke("retry", 1);
        }
    }

    public void nextPressed()
    {
        if (!clicked)
        {
            clicked = true;
            audioCtrl.playMenuClickSound();
            popDown();
            GameLogic.quit();
            Invoke("next", 1);
        }
    }

    public void backToMenu()
    {
        GameLogic.backToMenu();
    }

    public void retry()
    {
        GameLogic.retry();
    }

    public void next()
    {
        GameLogic.nextLevel();
    }

    public GameObject getDefaultActiveButton()
    {
        return activeButton;
    }

    /// <summary>
    /// Formats the finish time to one decimal for setDescription, so it must run first; for
    /// example, 12.34 becomes "12.3". Times above 99.9 are capped and set overTime, which makes
    /// setDescription leave out the time line.
    /// </summary>
    public void updateTime(float currentTime, float bestTime)
    {
        float shownTime;
        if (currentTime > 99.9f)
        {
            shownTime = 99.9f;
            overTime = true;
        }
        else
        {
            shownTime = currentTime;
        }
        time = shownTime.ToString("F1");
    }

    public void setDescription(string txt)
    {
        if (!overTime)
        {
            txt = "time: " + time + "\n" + txt;
            timeDisplay.text = txt;
        }
        else
        {
            timeDisplay.text = txt;
        }
       
    }

    public void buttonSelect(GameObject b)
    {
        // Pulses between normal size and 1.1 every 0.25 s in a yoyo loop that runs until
        // buttonDeselect ends it.
        b.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.25f).SetEase(Ease.InOutSine).SetLoops(int.MaxValue, LoopType.Yoyo);
    }

    public void buttonDeselect(GameObject b)
    {
        // Ends the running pulse before easing back to 1, so the two tweens do not both drive the
        // scale.
        b.transform.DOComplete();
        b.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutSine);
    }

    public void buttonDown(GameObject b)
    {
        if (!clicked)
        {
            b.transform.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.15f).SetEase(Ease.InOutSine);
        }
    }
}
