/*
 * Draws the title menu with customSkin. While show is 0, each of three bear buttons writes its own
 * life, ammo, speed, colour, attack and defence into GlobalStatic and then calls Select. Select
 * resets the countdown, score, zenny, control and play mode, calls ResetClock on the GlobalStatic
 * of the object named _Control, and loads the cut scene. Two more buttons either set show to 1,
 * which draws the full-screen controls text, or open the online score page. On the controls screen
 * a button sets show back to 0.
 */
using UnityEngine;

[System.Serializable]
public class xTitleScreen : MonoBehaviour
{
	public	GUISkin	customSkin;
	public	int	show;

	public	virtual	void	Select ()
	{
		// Select sets these values whichever bear was chosen, after the button has written that
		// bear's own stats.
		GlobalStatic.countDownSeconds = 300;
		GlobalStatic.playerscore = 0;
		GlobalStatic.playerzenny = 0;
		GlobalStatic.control = 1;
		GlobalStatic.playmode = 1;
		(GameObject.Find ("_Control").GetComponent ("GlobalStatic") as GlobalStatic).ResetClock ();
		Application.LoadLevel ("scnDebug1");
	}
	public	virtual	void	OnGUI ()
	{
		GUI.skin = customSkin;
		if (show == 0) {
			// The group is 550 wide and centred, so its left edge is width/2 - 275: at 1024 wide
			// that is 237. The button rects inside the group are relative to its corner.
			GUI.BeginGroup (new Rect (Screen.width / 2 - 550 / 2, Screen.height / 2 + 50, 550, 100));
			GUI.Box (new Rect (0, 0, 550, 100), "Select Your Blumebear");
			if (GUI.Button (new Rect (25, 40, 150, 40), "Red (Attack)")) {
				GlobalStatic.playerlife = 500;
				GlobalStatic.playerlifemax = 500;
				GlobalStatic.playerammo = 750;
				GlobalStatic.playerammomax = 750;
				GlobalStatic.playerspeed = 6;
				GlobalStatic.blumecolor = 1;
				GlobalStatic.blumeattack = 1.5f;
				GlobalStatic.blumedefense = 1;
				this.Select ();
			}
			if (GUI.Button (new Rect (200, 40, 150, 40), "Blue (Speed)")) {
				GlobalStatic.playerlife = 500;
				GlobalStatic.playerlifemax = 500;
				GlobalStatic.playerammo = 500;
				GlobalStatic.playerammomax = 500;
				GlobalStatic.playerspeed = 9;
				GlobalStatic.blumecolor = 2;
				GlobalStatic.blumeattack = 1;
				GlobalStatic.blumedefense = 1;
				this.Select ();
			}
			if (GUI.Button (new Rect (375, 40, 150, 40), "Yellow (Endurance)")) {
				GlobalStatic.playerlife = 750;
				GlobalStatic.playerlifemax = 750;
				GlobalStatic.playerammo = 500;
				GlobalStatic.playerammomax = 500;
				GlobalStatic.playerspeed = 6;
				GlobalStatic.blumecolor = 3;
				GlobalStatic.blumeattack = 1;
				GlobalStatic.blumedefense = 1;
				this.Select ();
			}
			GUI.EndGroup ();
			// These buttons lie outside the group, so their rects are in screen coordinates, 120
			// pixels above the bottom edge.
			if (GUI.Button (new Rect (Screen.width / 2 - 190, Screen.height - 120, 150, 30), "View Controls"))
				show = 1;
			if (GUI.Button (new Rect (Screen.width / 2 + 40, Screen.height - 120, 150, 30), "Online Scores"))
				Application.OpenURL ("http://arcade.example/?sp=scores/blumebear");
		} else {
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "", "ControlsBG");
			GUI.Box (new Rect (Screen.width / 2 - 150, 60, 300, 80), "Controls");
			GUI.Label (new Rect (0, 100, Screen.width, Screen.height - 80), "= LEFT & RIGHT ARROW KEYS =\nDrive Mode: Steer Blumebear left or right\nTurret Mode: Turn the turret left or right\n\n= UP & DOWN ARROW KEYS =\nDrive Mode: Move Blumebear forward or backward\nTurret Mode: Move arms up or down to aim\n\n= SPACEBAR =\nFires Blumebear's machine buster\n\n= RIGHT SHIFT =\nSwitches between Drive and Turret Modes\n\n= F1 =\nSwitches between windowed and full screen\n\n= F2 & F3 =\nSwitch between 800x600 and 1024x768 resolutions\n\n= F8 =\nResets the game", "ControlsText");
			if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height - 80, 150, 30), "Exit Controls"))
				show = 0;
		}
	}
}
