/*
 * A level-select grid button that starts fully transparent with a locked look (slot, padlock and a
 * dimmed number label) and fades in through show, which picks its tweens by the locked flag.
 * unlock(rate) replaces the locked label with a new label and adds an icon taken from images[rate]
 * plus an inner glow. select and deselect toggle the glow and text colour during navigation, and
 * selectLevel plays a click pulse, hides the children and passes id to
 * LevelScreenController.selectLvl. Start writes the label from id, so setID must run before Start.
 * Special icons also need setLockedLvl or unlock before show, because show reads padlockSpc, pump
 * and pumpGlow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LevelIcon : MonoBehaviour {

    /// <summary>
    /// Special icons get a pumpkin child, lose the normal padlock in Start, and hide their number
    /// label once unlocked.
    /// </summary>
    public bool isSpecial = false; 
    /// <summary>
    /// Set to false only by unlock; show uses it to choose between the locked and unlocked fade-in.
    /// </summary>
    public bool locked = true;
    /// <summary>
    /// show jumps to this scale and then grows the icon elastically to 1.
    /// </summary>
    Vector3 initialScale = new Vector3(0.65f, 0.65f, 0.65f);
    /// <summary>
    /// Indexed by the rate passed to unlock, so rate must be a valid index into this list.
    /// </summary>
    public List<GameObject> images;
    public GameObject glow;
    public GameObject innerGlow;
    public GameObject text;
    public GameObject padlock;
    public GameObject slot;
    public GameObject padlockSpecial;
    public GameObject pumpkin;
    public GameObject pumpkinHidden;
    Renderer pumpR;

    GameObject icon;
    GameObject gl;
    GameObject inGl;
    GameObject txt;
    GameObject padlockSpc;
    GameObject pump;
    GameObject pumpGlow;
    Button button;
    LevelScreenController controler;
    Text txtR;
    SpriteRenderer iconR;
    SpriteRenderer glowR;
    SpriteRenderer inGlowR;
    SpriteRenderer slotR;
    SpriteRenderer padlockR;
    SpriteRenderer padlockSpcR;
    /// <summary>
    /// Makes selectLevel act only once for this icon.
    /// </summary>
    bool clicked = false;
    int id;
    TitleScreenAudio audioController;
    /// <summary>
    /// Number label shown while the level is locked; created in Awake and destroyed in unlock.
    /// </summary>
    GameObject lockedTxt;


    public int getID() {
        return id;
    }

    public void setID (int i) {
        id = i;
    }

    public void unlock() {
        unlock(0);
    }


    /// <summary>
    /// FindGameObjectWithTag returns null when no object carries the tag, so the scene must hold
    /// objects tagged LevelScreenController and audioFX or these lines throw.
    /// </summary>
    void Awake() {
        button = GetComponent<Button>();
        controler = GameObject.FindGameObjectWithTag("LevelScreenController").GetComponent<LevelScreenController>();
        padlockR = padlock.GetComponent<SpriteRenderer>();
        slotR = this.slot.GetComponent<SpriteRenderer>();
        padlockR.sortingOrder = 1;
        audioController = GameObject.FindGameObjectWithTag("audioFX").GetComponent<TitleScreenAudio>();

        // Everything starts transparent so that show can fade it in.
        slotR.color = GLOBAL.transparent;
        padlockR.color = GLOBAL.transparent;
        GetComponent<Image>().color = GLOBAL.transparent;

        lockedTxt = inst(text);
        lockedTxt.transform.position = new Vector3(0, 8, 0);
    }
    // Use this for initialization
    void Start () {
        txtR = lockedTxt.GetComponent<Text>();
        // Ids are zero-based and the label is padded to three digits, so id 4 shows "005" and id
        // 122 shows "123".
        txtR.text = (id + 1).ToString().PadLeft(3, '0');
        txtR.color = GLOBAL.transparent;

        if (isSpecial) {
            Destroy(padlock);
        }
    }

    public void setLockedLvl() {
        Vector3 posPumpkin = new Vector3(0, -23, 0);
        // Instantiate places the copy at a world position, and SetParent keeps that world position
        // by default.
        padlockSpc = Instantiate(padlockSpecial, posPumpkin, Quaternion.identity);
        padlockSpc.transform.SetParent(transform);

        padlockSpc.GetComponent<SpriteRenderer>().color = GLOBAL.transparent;

        if (isSpecial) {
            posPumpkin = new Vector3(0, 5, 0);
            pump = Instantiate(pumpkin, posPumpkin, Quaternion.identity);
            pump.transform.SetParent(transform);
            // The pumpkin and its glow start at scale zero, and show grows them.
            pump.transform.localScale = Vector3.zero;
            // The prefab must have a child at index 0 that has its own child at index 0, or
            // GetChild throws.
            pumpGlow = pump.transform.GetChild(0).GetChild(0).gameObject;
            pumpGlow.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Builds the unlocked look. The icon and label start transparent so that show can fade them
    /// in, and the button is made interactable.
    /// </summary>
    public void unlock(int rate) {
        locked = false;
        button.interactable = true;
        gameObject.GetComponent<Image>().sprite = null;
        icon = inst(images[rate], -2);
        inGl = inst(innerGlow, -1);
        padlock.SetActive(false);
        inGlowR = inGl.GetComponent<SpriteRenderer>();

        Destroy(lockedTxt);

        txt = inst(text);
        txt.transform.position = new Vector3(0, 11, 0);

        txtR = txt.GetComponent<Text>();
        txtR.text = (id + 1).ToString().PadLeft(3, '0');

        iconR = icon.GetComponent<SpriteRenderer>();

        iconR.color = GLOBAL.transparent;
        txtR.color = GLOBAL.transparent;

        if (isSpecial) {
            Vector3 posPumpkin = new Vector3(0, 5, 0);
            pump = Instantiate(pumpkin, posPumpkin, Quaternion.identity);
            pump.transform.SetParent(transform);
            pump.transform.localScale = Vector3.zero;
            pumpGlow = pump.transform.GetChild(0).GetChild(0).gameObject;
            pumpGlow.transform.localScale = Vector3.zero;
            txt.SetActive(false);
            // Moves the special icon's sprite to the UI sorting layer at order 11.
            icon.GetComponent<SpriteRenderer>().sortingLayerName = "UI";
            icon.GetComponent<SpriteRenderer>().sortingOrder = 11;
        }
    }

    /// <summary>
    /// Both overloads parent a copy to this icon at unit scale. They differ only in the fixed local
    /// position they set.
    /// </summary>
    GameObject inst (GameObject obj, int i) {
        GameObject g = Instantiate(obj);
        g.transform.SetParent(gameObject.transform);
        g.transform.localScale = Vector2.one;
        g.transform.localPosition = new Vector3(1, -2, 1);

        return g;
    }
    GameObject inst(GameObject obj) {
        GameObject g = Instantiate(obj);
        g.transform.SetParent(gameObject.transform);
        g.transform.localScale = Vector2.one;
        g.transform.localPosition = Vector3.one;

        return g;
    }
	
    public void setActive() {
        txtR.color = GLOBAL.activeTxt;
        txt.GetComponent<Text>().color = GLOBAL.transparent;
    }

    /// <summary>
    /// Relies on unlock having run, because icon, inGl and txt are created there. Two yoyo loops
    /// scale to 0.75 over 0.15 s and back again, 0.3 s in all.
    /// </summary>
    public void selectLevel() {
        if (!clicked && !controler.escPressed) {
            clicked = true;
            transform.DOScale(new Vector3(0.75f, 0.75f, 0.75f), 0.15f).SetEase(Ease.Linear).SetLoops(2, LoopType.Yoyo);
            inGl.SetActive(false);
            // Shader.Find returns null when the shader is not included in the build.
            this.slot.GetComponent<SpriteRenderer>().material.shader = Shader.Find("Postpunk/Shadow");
            inGl.SetActive(false);
            icon.SetActive(false);

            txt.SetActive(false);

            if (isSpecial) {
                pump.SetActive(false);
            }
            controler.selectLvl(id);
        }
    }
    public void setInactive() {
        txtR.color = GLOBAL.inactiveTxt;
    }

    /// <summary>
    /// The delay sets when the tweens start and the duration sets how long the fades run. The
    /// pumpkin glow is scaled to 133.3 in both branches.
    /// </summary>
    public void show(float delay, float duration) {
        transform.localScale = initialScale;
            transform.DOScale(Vector3.one, 1.5f).SetDelay(delay).SetEase(Ease.OutElastic, 0.35f);

        if (locked) {
            slotR.DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);
            padlockR.DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);
            padlockR.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);
            // Points txtR back at the locked label, since unlock may have pointed it at the new
            // one.
            txtR = lockedTxt.GetComponent<Text>();
            txtR.DOColor(new Color(1, 1, 1, 0.35f), duration).SetDelay(delay).SetEase(Ease.Linear);

            if (isSpecial) {
                padlockSpc.GetComponent<SpriteRenderer>().DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);
                pump.transform.DOScale(Vector3.one, duration).SetDelay(delay);
                pumpGlow.transform.DOScale(new Vector3(133.3f, 133.3f, 133.3f), duration).SetDelay(delay);
                txtR.DOColor(new Color(1, 1, 1, 0.35f), duration).SetDelay(delay).SetEase(Ease.Linear);
            }
        }
        else {
            iconR.DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);
            txtR.DOColor(GLOBAL.inactiveTxt, duration).SetDelay(delay).SetEase(Ease.Linear);
            slotR.DOColor(GLOBAL.opaque, duration).SetDelay(delay).SetEase(Ease.Linear);

            if (isSpecial) {
                pump.transform.DOScale(Vector3.one, duration).SetDelay(delay);
                pumpGlow.transform.DOScale(new Vector3(133.3f, 133.3f, 133.3f), duration).SetDelay(delay);
            }
        }
    }

    void showHidden() {

    }

    void destroy() {
        Destroy(gameObject);
        Destroy(this);
    }

    public void select() {
        // Setting selectedArea to 0 makes the controller's Update scale the grid and tab areas to
        // 0.9.
        inGl.SetActive(true);
        txtR = txt.GetComponent<Text>();
        txtR.color = GLOBAL.activeTxt;
        controler.selectedArea = 0;
        audioController.playMenuSelectSound();
    }

    public void deselect() {
        inGl.SetActive(false);
        // Finishes any running scale tween, such as the elastic intro or the click pulse, so the
        // 0.1 s tween back to 1 starts from its end state.
        transform.DOComplete();
        transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutSine);
        txtR = txt.GetComponent<Text>();
        txtR.color =  GLOBAL.inactiveTxt;
    }
}
