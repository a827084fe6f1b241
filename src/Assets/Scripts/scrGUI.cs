/*
 * Draws the HUD with a custom skin and computes the round countdown into GlobalStatic, which
 * GlobalStatic.LateUpdate checks to end the round.
 */
using System;
using UnityEngine;

[Serializable]
public class scrGUI : MonoBehaviour
{
	public GUISkin customSkin;
	
	public virtual void OnGUI()
	{
		GUI.skin = customSkin;
		// Whole seconds elapsed since ResetClock; restSeconds is the time left, and TIME UP! shows
		// once fewer than 4 seconds remain.
		GlobalStatic.guiTime = (int)(Time.time - (float)GlobalStatic.startTime);
		GlobalStatic.restSeconds = GlobalStatic.countDownSeconds - GlobalStatic.guiTime;
		if (Application.loadedLevel != 0 && GlobalStatic.restSeconds < 4 && GlobalStatic.playmode != 0)
		{
			GUI.Box(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 25, 100, 50), "TIME UP!");
		}
		GlobalStatic.roundedRestSeconds = Mathf.CeilToInt(GlobalStatic.restSeconds);
		// For example, 125 seconds left gives 2 minutes and 5 seconds, shown as 02:05.
		GlobalStatic.displaySeconds = GlobalStatic.roundedRestSeconds % 60;
		GlobalStatic.displayMinutes = GlobalStatic.roundedRestSeconds / 60;
		string text = string.Format("{0:00}:{1:00}", GlobalStatic.displayMinutes, GlobalStatic.displaySeconds);
		if (Application.loadedLevel == 1)
		{
			GUI.Label(new Rect(20, Screen.height - 37, 290, 22), "Placeholder Cut Scene (Press Enter to Skip)");
		}
		if (GlobalStatic.playmode > 0 && Application.loadedLevel > 1)
		{
			// Five rows 27 pixels apart show life, ammo, time, zenny and score, and mode 3 shows a
			// fixed 1/1 for life.
			GUI.Box(new Rect(20, 20, 120, 130), string.Empty, "FiveBoxes");
			if (GlobalStatic.playmode == 3)
			{
				GUI.Label(new Rect(20, 20, 120, 22), "1/1", "LabelRight");
			}
			else
			{
				GUI.Label(new Rect(20, 20, 120, 22), GlobalStatic.playerlife + "/" + GlobalStatic.playerlifemax, "LabelRight");
			}
			GUI.Label(new Rect(20, 47, 120, 22), GlobalStatic.playerammo + "/" + GlobalStatic.playerammomax, "LabelRight");
			GUI.Label(new Rect(20, 74, 120, 22), text, "LabelRight");
			GUI.Label(new Rect(20, 101, 120, 22), GlobalStatic.playerzenny.ToString(), "LabelRight");
			GUI.Label(new Rect(20, 128, 120, 22), GlobalStatic.playerscore.ToString(), "LabelRight");
		}
	}
}
