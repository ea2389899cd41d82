/*
 * Settings entry for wiping progress. Selection shows a hover and scales the button to 1.1. click
 * only asks the controller to show its confirmation; reset is the call that clears progress
 * through PLAYER_PROGRESS.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class resetGameButton : MonoBehaviour
{
    public GameObject hover;
    public SettingsScreenController controller;

    public void select()
    {
        hover.SetActive(true);
        transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f);
    }

    public void deselect()
    {
        hover.SetActive(false);
        transform.DOScale(Vector3.one, 0.15f);
    }

    public void click()
    {
        controller.showRUSure();
    }

    public void reset()
    {
        PLAYER_PROGRESS.resetProgress();
    }
}
