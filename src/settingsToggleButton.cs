/*
 * Base on/off row for the settings screen. Awake must run first, because it caches the knob's and
 * label's children by index. select and deselect swap the highlight. While the row is selected,
 * the right and left arrows switch it on and off, and click flips the current state. turnOn and
 * turnOff are virtual so subclasses can persist the change.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class settingsToggleButton : MonoBehaviour
{
    public Text text;
    public GameObject hover;
    public GameObject onOff;
    public GameObject toggleButton;
    GameObject toggleGreen;
    GameObject toggleBlack;
    GameObject on;
    GameObject off;
    /// <summary>
    /// Current on/off state; click reads it to decide which way to flip.
    /// </summary>
    public bool active;
    private bool selected;

    float onPosition;
    float offPosition;

    public void Update()
    {
        if (selected)
        {
            // The arrow keys set a state rather than flip it, so pressing right while already on
            // calls turnOn again.
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                setActive();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                setInactive();
            }
        }
    }
    public virtual void Awake()
    {
        onPosition = 95f;
        offPosition = -22.5f;

        // Expected hierarchy: toggleButton child 0 is shown while selected and child 1 otherwise;
        // onOff child 0 is the off label and child 1 is the on label.
        toggleGreen = toggleButton.transform.GetChild(0).gameObject;
        toggleBlack = toggleButton.transform.GetChild(1).gameObject;
        off = onOff.transform.GetChild(0).gameObject;
        on = onOff.transform.GetChild(1).gameObject;
    }

    public void select()
    {
        selected = true;
        hover.SetActive(true);
        toggleGreen.SetActive(true);
        toggleBlack.SetActive(false);
        transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.15f);
    }

    public void deselect()
    {
        selected = false;
        hover.SetActive(false);
        toggleGreen.SetActive(false);
        toggleBlack.SetActive(true);
        transform.DOScale(Vector3.one, 0.15f);
    }

    void setActive()
    {
        active = true;
        turnOn();
    }
    void setInactive()
    {
        active = false;
        turnOff();
    }

    public void click()
    {
        if (active)
        {
            setInactive();
        }
        else
        {
            setActive();
        }
    }

    public virtual void turnOn()
    {
        on.SetActive(true);
        off.SetActive(false);
        toggleButton.transform.localPosition = new Vector2(onPosition, 2.5f);
    }

    public virtual void turnOff()
    {
        on.SetActive(false);
        off.SetActive(true);
        toggleButton.transform.localPosition = new Vector2(offPosition, 2.5f);
    }
}
