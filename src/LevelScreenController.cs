/*
 * Runs the level-select screen. Start finds the page that holds the current level, has Levels
 * deploy that page's icons under gridPanel, collects them as LevelIcons and fades in the grid,
 * page tabs, menu button and bat. escPressed works as a shared lock: it stays true until a second
 * after Start and becomes true again when the player leaves, and LevelIcon.selectLevel checks it
 * as well. Choosing another tab calls paginationSelect, which rebuilds the grid. Explicit keyboard
 * navigation links the unlocked icons, the tabs (scrollIcons) and the menu button. selectedArea,
 * which LevelIcon.select writes, drives the area scaling in Update.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelScreenController : MonoBehaviour {


    public LevelIcon[] levels;
    public GameObject hover;
    public GameObject menuButton;
    TextButton menu;
    public BatFade bat;
    HoverScript hov;
    public Levels levelsData;
    public EventSystem eventController;
    public GameObject gridPanel;
    public GameObject levelGridArea;
    public GameObject scrollArea;
    public GameObject menuArea;
    public GameObject bg;
    public GameObject[] scrollIcons;
    public totalScore GUITotalScore;


    /// <summary>
    /// Passed to LevelIcon.show as the fade duration, not as a delay.
    /// </summary>
    float iconShowDelay = 0.25f;
    int totalLvls = 160;
    /// <summary>
    /// hoverShow snaps the hover here before tweening it in.
    /// </summary>
    float hoverYpos = -479f;
    /// <summary>
    /// One-based page number; scrollIcons is indexed with currentLevelSet - 1.
    /// </summary>
    int currentLevelSet;
    public VignetteSort vignette;
    /// <summary>
    /// Once the player has changed page, setSelection stops moving focus to the current level.
    /// </summary>
    bool paginationClicked = false;
    public VignetteSort vin;
    public MusicScript music;
    public bool escPressed;
    public TitleScreenAudio audioCtrl;
    /// <summary>
    /// Update handles 0, 1 and 2; any other value leaves both areas at their current scale.
    /// </summary>
    public int selectedArea;


    // Use this for initialization
    void Awake () {
        menu = menuButton.GetComponent<TextButton>();
        hov = hover.GetComponent<HoverScript>();
        GLOBAL.activeScene = GLOBAL.SCENE.LEVEL;
    }

    // Use this for initialization
    void Start () {

        // Input stays blocked until enableEsc runs a second later.
        escPressed = true;
        music = GameObject.FindGameObjectWithTag("musicL").GetComponent<MusicScript>();
        music.playMusic();


        // Integer division gives the one-based page: if lvlsInSet were 32, level 37 gives 37 / 32
        // + 1 = 2.
        currentLevelSet = LEVELS_GLOBAL.getCurrentLevel() / levelsData.lvlsInSet + 1;
        
            levelsData.setSet(currentLevelSet);
            levelsData.deployLevels();
            // The navigation code treats this array as rows of 8 icons, in hierarchy order.
            levels = gridPanel.GetComponentsInChildren<LevelIcon>();

        showAll();
        // Invoke calls the method by its string name, so renaming enableEsc, goToTitle or
        // loadLevel silently breaks these calls.
        Invoke("enableEsc", 1f);
        if (PLAYER_PROGRESS.progressData.totalSkulls > 0) {
            GUITotalScore.showTS(1f);
        }
        else {
            GUITotalScore.gameObject.SetActive(false);
        }

    }

    public void enableEsc() {
        escPressed = false;
    }

    public void showAll() {
        menu.showButton(0.75f);
        showLevelGrid(0f, iconShowDelay, currentLevelSet);
        // Each later tab starts 0.15 s after the one before, so the third tab starts at 0.8 s.
        showScrolls(0.5f, 0.7f);
        bat.show();

    }

    public void hideAll() {
        bat.hide();
        menu.hideButton(0f, 0.35f);
        hoverHide();
        hideScrolls(0f, 0.5f);
    }

    public void hideVignette() {
        vin.show(-0.9f, 0f);
    }

    private void showScrolls(float delay, float duration) {
        for (int i = 0; i < scrollIcons.Length; i++) {
            scrollIcons[i].GetComponent<ScrollLevelsIcon>().show(delay, duration);
            delay += 0.15f;
        }
    }

    private void hideScrolls(float delay, float duration) {

    }

    /// <summary>
    /// The area tweens are restarted every frame with the target scale chosen by selectedArea. Only
    /// when it is 1 are the tabs enlarged, to 1.2.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && !escPressed) {
            menuPressed();
        }
        if (selectedArea == 0) {
            levelGridArea.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.15f);
            scrollArea.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.15f);
        }
        else if (selectedArea == 1) {
            scrollArea.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.15f);
            levelGridArea.transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 0.15f);
        }
        else if (selectedArea == 2) {
            levelGridArea.transform.DOScale(new Vector3(0.85f, 0.85f, 0.85f), 0.15f);
            scrollArea.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.15f);
        }
    }

    public void setSelection() {
        updateNaviOrder();
        // Focuses the current level's icon only when that level is on the shown page and the
        // player has not changed page.
        if (levelsData.isInSet(LEVELS_GLOBAL.getCurrentLevel()) && !paginationClicked) {
            eventController.SetSelectedGameObject(levels[levelsData.getPositionInSet(LEVELS_GLOBAL.getCurrentLevel())].gameObject);
        }
        scrollIcons[currentLevelSet - 1].GetComponent<ScrollLevelsIcon>().setAsCurrent();
    }

    public void paginationSelect(GameObject selected) {
        // Choosing the tab already shown does not rebuild anything, but the menu link is still
        // refreshed below.
        if (currentLevelSet != selected.GetComponent<ScrollLevelsIcon>().getID()) {
            paginationClicked = true;
            currentLevelSet = selected.GetComponent<ScrollLevelsIcon>().getID();
            setupNewGrid();
            for (int i = 0; i < scrollIcons.Length; i++) {
                ScrollLevelsIcon controller = scrollIcons[i].GetComponent<ScrollLevelsIcon>();
                if (i == currentLevelSet - 1) {
                    controller.setAsCurrent();
                }
                else {
                    controller.setAsDefault();
                }
            }
        }
        updateNaviOrder();
    }

    void setupNewGrid() {
        //hide old grid from UI
        levelsData.destroyEverything();

        levelsData.setSet(currentLevelSet);
        levelsData.deployLevels();

        levels = gridPanel.GetComponentsInChildren<LevelIcon>();
        // The new grid starts 0.15 s later than the grid built in Start.
        showLevelGrid(0.15f, iconShowDelay, currentLevelSet);
    }

    /// <summary>
    /// Focus is set before the icons fade in, and navigation is wired afterwards. Each icon starts
    /// 0.005 s after the one before it, so the eleventh starts at delay + 0.05.
    /// </summary>
    private void showLevelGrid (float delay, float duration, int set) {
        setSelection();
        for (int i = 0; i < levels.Length; i++) {
            levels[i].show(delay, duration);
            delay += 0.005f;
        }
        setNaviOrder();
    }

    /// <summary>
    /// Three cases. A fully unlocked page wires its last row. A page that is fully locked clears
    /// the tabs' upward links. A partly unlocked page wires only the row that holds the last
    /// unlocked icon, up to that icon.
    /// </summary>
    public void setNaviOrder() {
        if (PLAYER_PROGRESS.lastUnlockedLvl() >= levelsData.firstLvlofSet + levelsData.lvlsInSet - 1) {
            // Icons in the last row link up to the icon 8 places before them, so this branch needs
            // at least 16 icons.
            for (int i = levels.Length - 8; i < levels.Length; i++) {

                Navigation nav = levels[i].gameObject.GetComponent<Button>().navigation;
                nav.mode = Navigation.Mode.Explicit;
                nav.selectOnUp = levels[i - 8].gameObject.GetComponent<Button>();
                if(i % 8 != 0) {
                    nav.selectOnLeft = levels[i - 1].gameObject.GetComponent<Button>();
                }
                if (i < levels.Length - 1) {
                    nav.selectOnRight = levels[i + 1].gameObject.GetComponent<Button>();
                }
                nav.selectOnDown = scrollIcons[currentLevelSet - 1].GetComponent<Button>();

                levels[i].gameObject.GetComponent<Button>().navigation = nav;
            }
            // Tabs link up to the fourth icon from the end, in the middle of the last row.
            setupSelectForFullUnlocked(levels[levels.Length - 4].gameObject);
        }
        //if the last unlocked is below range
        else if (PLAYER_PROGRESS.lastUnlockedLvl() < levelsData.firstLvlofSet) {
            disableSelectLevels();
        }
        else {
            // For example, li = 19 gives column 3, so icons 16 to 19 are wired, and icon 19 gets
            // no right link.
            int li = PLAYER_PROGRESS.lastUnlockedLvl() % levelsData.lvlsInSet;
            if (li > 7) {
                int columnPos = li % 8;
                for (int i = li - columnPos; i < li + 1; i++) {

                    Navigation nav = levels[i].gameObject.GetComponent<Button>().navigation;
                    nav.mode = Navigation.Mode.Explicit;
                    nav.selectOnUp = levels[i - 8].gameObject.GetComponent<Button>();
                    if(i % 8 != 0) { 
                        nav.selectOnLeft = levels[i - 1].gameObject.GetComponent<Button>();
                    }
                    if(i < li) {
                        nav.selectOnRight = levels[i + 1].gameObject.GetComponent<Button>();
                    }
                    nav.selectOnDown = scrollIcons[currentLevelSet - 1].GetComponent<Button>();

                    levels[i].gameObject.GetComponent<Button>().navigation = nav;
                }
            }
            else {
                for (int i = 0; i < li + 1; i++) {
                    Navigation nav = levels[i].gameObject.GetComponent<Button>().navigation;
                    nav.mode = Navigation.Mode.Explicit;
                   
                    if(i != 0) {
                        nav.selectOnLeft = levels[i - 1].gameObject.GetComponent<Button>();
                    }
                    if(i < li) {
                        nav.selectOnRight = levels[i + 1].gameObject.GetComponent<Button>();
                    }
                    nav.selectOnDown = scrollIcons[currentLevelSet - 1].GetComponent<Button>();

                    levels[i].gameObject.GetComponent<Button>().navigation = nav;
                }
            }

            // If the icon is past column 4, the tabs link to column 3 of that row instead: column
            // 6 at index 22 links to index 19.
            int indexX = levelsData.getPositionInSet(levelsData.lastUnlocked);
            int column = indexX % 8;
            if (column > 4) {
                setupSelectForFullUnlocked(levels[indexX - (column - 3)].gameObject);
            }
            else {
                setupSelectForFullUnlocked(levels[indexX].gameObject);
            }
        }
    }

    /// <summary>
    /// Sets every tab's upward navigation to go.
    /// </summary>
    void setupSelectForFullUnlocked(GameObject go) {
        for (int i = 0; i < scrollIcons.Length; i++) {
            scrollIcons[i].GetComponent<ScrollLevelsIcon>().setUpperNavi(go);
        }
    }

    /// <summary>
    /// Used when the whole page is still locked: the tabs' upward link is cleared, so it does not
    /// point at an icon of the page shown before.
    /// </summary>
    void disableSelectLevels() {
        for (int i = 0; i < scrollIcons.Length; i++) {
            // This test does not depend on i, so either every tab is cleared or none is.
            if (levels[levels.Length - 4].locked) {
                scrollIcons[i].GetComponent<ScrollLevelsIcon>().setUpperNavi(null);
            }
        }
    }
    
    /// <summary>
    /// Makes Up from the menu button go to the current page's tab.
    /// </summary>
    public void updateNaviOrder() {
        Navigation nav = menuButton.GetComponent<Selectable>().navigation;
        nav.mode = Navigation.Mode.Explicit;
        nav.selectOnUp = scrollIcons[currentLevelSet - 1].GetComponent<Button>();
        menuButton.GetComponent<Selectable>().navigation = nav;
    }

    /// <summary>
    /// Locks input, hides the screen and loads the title scene 1.5 s later.
    /// </summary>
    public void menuPressed() {
        if (!escPressed) {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            hideAll();
            Invoke("goToTitle", 1.5f);
        }
    }
    
    void goToTitle() {
        SceneManager.LoadScene("TitleScreen");
    }

    /// <summary>
    /// Stores the chosen level for the _Main scene and waits bat.hideDuration, so the scene changes
    /// as the bat's hide animation ends.
    /// </summary>
    public void selectLvl(int id) {
        if (!escPressed) {
            audioCtrl.playMenuClickSound();
            escPressed = true;
            music.mute();
            LEVELS_GLOBAL.setCurrentLevel(id);

            bat.hide();
            Invoke("loadLevel", bat.hideDuration);
        }
    }

    public void bgFade() {
        bg.GetComponent<SpriteRenderer>().DOFade(0f, 1f);
    }

    public void loadLevel() {
        SceneManager.LoadScene("_Main");
    }

    public void hoverHide() {
        hov.gameObject.transform.DOComplete();
        // Finishes any running hover tween first, then slides the hover to -467.4 over 0.7 s.
        hov.gameObject.transform.DOMoveY(-467.4f, 0.7f, false);
        hov.hide(0f, 0.35f);
    }

    public void hoverShow() {
        hov.gameObject.transform.DOComplete();
        hov.gameObject.transform.position = new Vector3(hov.gameObject.transform.position.x, hoverYpos, hov.gameObject.transform.position.z);
        // From() reverses the tween: the hover jumps to -455.1 and moves back to hoverYpos (-479)
        // over 0.25 s.
        hov.gameObject.transform.DOMoveY(-455.1f, 0.25f, false).From();
        hov.show();

    }

}
