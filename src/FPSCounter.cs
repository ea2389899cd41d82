/*
 * Draws a frame-time readout in the top-left corner on every GUI pass. It uses a smoothed frame
 * time that Update maintains, so the number does not jump from frame to frame.
 */
using UnityEngine;
using System;

public class FPSCounter : MonoBehaviour
{
    private float deltaTime = 0.0f;

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // Moves 10% of the way toward each new frame time. For example, at 0.016 s with a 0.026 s
        // frame it becomes 0.017 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(20, 20, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = Color.green;
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        // The colour starts green, turns yellow below 45 fps and turns red below 30 fps; the
        // second test overrides the first.
        if(fps < 45)
        {
            style.normal.textColor = Color.yellow;
        }
        if(fps < 30)
        {
            style.normal.textColor = Color.red;
        }
        string text = String.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
