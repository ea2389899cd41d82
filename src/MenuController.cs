/*
 * Runs the title menu. On Start it shows the bat, staggers in the menu buttons, and blocks input
 * for one second using escPressed and a disabled EventSystem. Play, Stats and Menu run hideAll,
 * which hides everything and schedules takeAction after the bat's hideDuration; Settings and Exit
 * call takeAction directly. takeAction loads a scene or opens a popup. A popup sets isPopedUped,
 * dims the vignette, hides the hover and stops the lightning, and the matching close method undoes
 * those steps. escPressed works as a shared lock: while it is set, Escape and the button handlers
 * do nothing.
 */
using System.Xml.Serialization;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {

    private enum menuItem
    {
        Play,
        Stats,
        Settings,
        Menu,
        Exit,
    };
    
    public GameObject[] menuElements;
    public GameObject hover;
    public EventSystem eventController;
    public GameObject yesButton;
    public TitleScreenLightning lightning;
    public TitleScreenAudio audioCtrl;
    public SettingsScreenController settings;

    /// <summary>
    /// True while the exit or settings popup is open. In that state Escape calls cancelExit instead
    /// of exit.
    /// </summary>
    public bool isPopedUped;
    public RUSiurScript rusiur;
    public VignetteSort vin;
    public BatFade bat;

    /// <summary>
    /// Set after the first hideAll, so the hide sequence and its scheduled takeAction run at most
    /// once per scene load.
    /// </summary>
    private bool clicked;
    
    public totalScore GUITotalScore;
    Vector3 spineScale;
    Vector3 spinePosition;

    private bool showSpine;
    private bool hideSpine;
    public bool escPressed;
    private menuItem pressed;

    private float alpha;
    private float popUpDuration = 1.25f;
    private float popDownDuration = 0.55f;
    private float speed = 1;

    
	// Use this for initialization
	void Start () {
        GLOBAL.setActScene(GLOBAL.SCENE.TITLE);
        // Input stays locked until enableEsc runs one second later.
        escPressed = true;
        showAll();
        Invoke("enableEsc", 1.0f);
        // The total-score panel appears only when the player has at least one skull.
        if(PLAYER_PROGRESS.progressData.totalSkulls > 0)
            GUITotalScore.showTS(1.0f);
        else
        {
            GUITotalScore.gameObject.SetActive(false);
        }
        eventController.enabled = false;
	}

    void enableEsc()
    {
        escPressed = false; 
        eventController.enabled = true;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Escape opens the exit popup, or calls cancelExit while a popup is up. Either way
        // escPressed is set, which blocks further Escape presses and button handlers until
        // something clears it.
        if (Input.GetKeyDown(KeyCode.Escape) && escPressed == false)
        {
            if (isPopedUped == false)
            {
                escPressed = true;
                exit();
            }
            else
            {
                escPressed = true;
                cancelExit();
            }
        }

	}

    public void showAll()
    {
        bat.show();
        showMenuElements();
    }
    public void hideAll()
    {
        if (!clicked)
        {
            bat.hide();
            hideMenuElements();    
            clicked = true;
        }
    }

    private void showMenuElements()
    {
        // The first button appears at 0.28 s (0.23 + 0.05), and each later one 0.05 s after the
        // previous. The hover appears at 0.46 s (2 × 0.23).
        float delay = 0.23f;

        Invoke("showHover", 2*delay);

        for (int i = 0; i < menuElements.Length; i++)
        {
            delay += 0.05f;
            menuElements[i].GetComponent<TextButton>().showButton(delay);
        }
    }

    public void showHover()
    {
        // Selecting the first element makes keyboard navigation start from it.
        eventController.SetSelectedGameObject(menuElements[0]);
        hover.GetComponent<HoverScript>().show();
    }

    public void showHover(int i)
    {
        eventController.SetSelectedGameObject(menuElements[i]);
        hover.GetComponent<HoverScript>().show();
    }

    private void hideHover()
    {
        hover.GetComponent<HoverScript>().hide(0,0.35f);
    }

    private void hideMenuElements()
    {
        float delay = 0;
        float duration = 0.35f;

        hover.GetComponent<HoverScript>().hide(delay, duration);

        for (int i = 0; i < menuElements.Length; i++)
        {
            delay += 0.05f;
            menuElements[i].GetComponent<TextButton>().hideButton(delay, duration);
        }

        // takeAction waits until the bat's hide animation has had its full duration.
        Invoke("takeAction", bat.hideDuration);
    }

    void showSpajnAnim()
    {
        showSpine = true;

    }

    void hideSpajnAnim()
    {
        hideSpine = true;
    }

    public void disableLightning()
    {
        lightning.setDisabled();
    }

    public void enableLightning()
    {
        lightning.setEnabled();
    }

    public void playPressed()
    {
        if (escPressed == false)
        {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            pressed = menuItem.Play;
            eventController.enabled = false;
            hideAll();
            hover.transform.DOMoveY(-413.71f, 0.7f, false);
        }
    }

    public void statsPressed()
    {
        if (escPressed == false)
        {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            pressed = menuItem.Stats;
            hideAll();
        }
    }

    public void settingsPressed()
    {
        if (escPressed == false)
        {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            pressed = menuItem.Settings;
            // Settings skips the hide sequence and opens its popup straight away.
            takeAction();
        }
    }
    
    public void menuPressed()
    {
        if (escPressed == false)
        {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            pressed = menuItem.Menu;
            hideAll();
        }
    }

    public void exitPressed()
    {
        if (escPressed == false)
        {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            pressed = menuItem.Exit;
            // Exit also skips hiding and goes straight to the confirmation popup.
            takeAction();
        }
    }

    void takeAction()
    {
        switch(pressed)
        {
            case menuItem.Play:
                SceneManager.LoadScene("LevelScreen");
                break;

            case menuItem.Settings:
                settingsPopUp();
                break;
            case menuItem.Stats:
                // zatial dolezite nic
                break;
            case menuItem.Exit:
                exit();
                break;

            case menuItem.Menu:
                SceneManager.LoadScene("TitleScreen");
                break;
           
        }
    }

    public void vignetteShow()
    {
        vin.hide(0.314f, 0.611f);
    }

    public void exit()
    {
        isPopedUped = true;
        rusiur.popUp();
        // Focus moves to the yes button, so a keyboard submit answers the popup.
        vin.show(-0.9f,0.5f);
        eventController.SetSelectedGameObject(yesButton);
        hideHover();
        disableLightning();
    }

    public void settingsPopUp()
    {
        isPopedUped = true;
        settings.popUpWindow();
        vin.show(-0.9f,0.36f);
        hideHover();
        disableLightning();
    }

    public void settingsPopDown()
    {
        isPopedUped = false;
        // Closing settings releases the input lock and puts the focus back on element 2, the
        // settings entry.
        escPressed = false;
        showHover(2);
        vignetteShow();
        enableLightning();
    }

    /// <summary>
    /// Reverses exit(): it closes the popup, restores the hover on the first element, fades the
    /// vignette back and re-enables the lightning.
    /// </summary>
    public void cancelExit()
    {
        isPopedUped = false;
        rusiur.popDown();
        showHover();
        vignetteShow();
        enableLightning();
    }
}
