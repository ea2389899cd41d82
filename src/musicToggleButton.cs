/*
 * Binds the settings toggle to GLOBAL.settings.musicMute. Awake shows the saved state, and every
 * turnOn or turnOff writes the flag and saves the settings file.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class musicToggleButton : settingsToggleButton
{

    // Use this for initialization
    public override void Awake()
    {
        // Must run before setup, because turnOn and turnOff use the child objects that the base
        // Awake looks up. setup's call also saves the settings once at startup.
        base.Awake();
        setup();
    }
    void Start()
    {

    }
    public void setup()
    {
        if (GLOBAL.settings.musicMute)
        {
            turnOff();
            active = false;
        }
        else
        {
            turnOn();
            active = true;
        }
    }
    public override void turnOff()
    {
        base.turnOff();
        GLOBAL.settings.musicMute = true;
        SaveLoad.SaveSettings();
    }

    public override void turnOn()
    {
        base.turnOn();
        GLOBAL.settings.musicMute = false;
        SaveLoad.SaveSettings();
    }
}
