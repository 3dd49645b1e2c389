/*
 * Developer-only on-screen readout of smoothed frame time and frame rate.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;
    void Awake()
    {
        if (! DeadHunter.MODE_DEVELOPER)
            Destroy(gameObject);
    }
    void Update()
    {
        // Moves the average 10% toward each new frame time, so from 0.020 a 0.030 frame gives
        // 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
		int w = Screen.width, h = Screen.height;

		GUIStyle style = new GUIStyle();

		// Label and font height are 2% of screen height, for example 21 px at 1080.
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{00} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
    }
}
