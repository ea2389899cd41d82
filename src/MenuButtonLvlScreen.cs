/*
 * Drives one menu button on the level screen. It starts at zero scale and takes its normal and
 * highlighted text colors from GLOBAL. Selecting or deselecting it swaps the shadow color and
 * tells the LevelScreenController to show or hide its hover marker.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuButtonLvlScreen : MonoBehaviour {

    public Color normalShadow;
    public Color highlihtedShadow;
    private Shadow shadow;
    public LevelScreenController controller;

    public Button button;

    void Awake()
    {
        // Starting at zero scale keeps the button hidden until a tween scales it up.
        this.gameObject.transform.localScale = Vector3.zero;
        shadow = this.GetComponent<Shadow>();
        ColorBlock txtColor = button.colors;
        txtColor.normalColor = GLOBAL.inactiveTxt;
        txtColor.highlightedColor = GLOBAL.activeTxt;
        button.colors = txtColor;

    }

    public void hideButton(float delay, float duration)
    {
        // Stops only this button's tweens before the hide tween starts.
        gameObject.transform.DOKill();
        gameObject.transform.DOScale(Vector3.zero, duration).SetEase(Ease.InBack).SetDelay(delay);
    }

    public void pointerExit()
    {

    }

    public void select()
    {
        controller.hoverShow();
        shadow.effectColor = highlihtedShadow;
        // Tells the controller that area 2 currently holds the selection.
        controller.selectedArea = 2;
    }

    public void deselect()
    {
        controller.hoverHide();
        shadow.effectColor = normalShadow;
        // Deselecting shrinks the button to 0.9 scale over 0.15 s.
        gameObject.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.15f);
    }

}
