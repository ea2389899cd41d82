using System.IO;
using UnityEngine;

public class ScreenShot : MonoBehaviour {

	// приватные переменные
	private int Screen_Shot_Count; // счетчик снимков экрана
	public GUITexture Capture_Model; 

	// этот шаг выполняется до первого апдейта кадра
	void Awake () 
	{
		// This keeps the F12 key working across scene loads.
		DontDestroyOnLoad (this);
	}

	// этот шаг происходит во время обновления кадра
	void Update () 
	{
		// если нажали на кнопку
		if (UnityEngine.Input.GetKeyDown (KeyCode.F12))
		{
			// и файл существует
			string fileName;
			// The counter restarts at zero each run, so existing numbered files are skipped rather
			// than overwritten.
			do {
				Screen_Shot_Count++;
				fileName = "Screenshot_" + Screen_Shot_Count + ".png";
			} while (File.Exists (fileName));

			// делаем снимок экрана
			Application.CaptureScreenshot(fileName); 
		}
	}
}
