/*
 * Scores the end of a level and runs the results screen. When the player enters the goal trigger,
 * OnTriggerEnter sets the shared playmode to 0 and turns remaining life, ammo, time and zenny into
 * points, which it keeps in fields. OnGUI draws those fields for as long as playmode stays 0.
 * Pressing the submit button starts the Submit coroutine, which posts the score and then either
 * sets submitted or clears clicked, depending on the reply. The same press also writes a local
 * file holding the victory values and the player name.
 */
using UnityEngine;
using System.Collections;
using System.IO;

[System.Serializable]
public class scrGoal : MonoBehaviour {
	public string fileName = "blumebear.txt";
	public Texture blackbg;
	public GUISkin customSkin;
	public int totalscore;
	public int secondsleft;
	public int hitpoints;
	public int spareammo;
	public int sparetime;
	public int sparezenny;
	public int bonushp;
	public int bonusammo;
	public string playername;
	public string score = "Score";
	public string haxor = "LEGIT_CODE_PLACEHOLDER";
	public string blume = "Type";
	public string url = "http://games.example/scores/submitbge.php";
	public int submitted;
	public int clicked;
	
	public void WriteFile (string fileName) {
		StreamWriter outStream = new StreamWriter(fileName);
		// The first line puts the four victory values between fixed digit runs, and the second
		// line holds the player name.
		outStream.WriteLine("759"+GlobalStatic.victory0+"456"+GlobalStatic.victory1+"213"+GlobalStatic.victory2+"983"+GlobalStatic.victory3+"018");
		outStream.WriteLine(""+playername);
		outStream.Flush();
		outStream.Close();
	}
	
	public void Start () {
		playername = GlobalStatic.playname;
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			GlobalStatic.playmode = 0;
			GlobalStatic.cam = 4;
			// secondsleft is worked out only while it is still 0, so a later trigger keeps the
			// first value. With guiTime 120 it becomes 180, and sparetime becomes 1800.
			if (secondsleft == 0) {secondsleft = 300 - GlobalStatic.guiTime;}
			// Each unit of life or ammo is worth 10 points, so life 3 and ammo 5 give 30 and 50.
			hitpoints = GlobalStatic.playerlife * 10;
			spareammo = GlobalStatic.playerammo * 10;
			sparetime = secondsleft * 10;
			sparezenny = GlobalStatic.playerzenny;
			// The 500-point bonuses are set only at full life or full ammo. Nothing here clears
			// them, so they stay set across repeated triggers.
			if (GlobalStatic.playerlife == GlobalStatic.playerlifemax) {bonushp = 500;}
			if (GlobalStatic.playerammo == GlobalStatic.playerammomax) {bonusammo = 500;}
			// Example: base 1000 + 30 + 50 + 1800 + zenny 25 + 500 + 0 gives 3405.
			totalscore = GlobalStatic.playerscore + hitpoints + spareammo + sparetime + sparezenny + bonushp + bonusammo;
		}
	}

	public void OnGUI () {	
		GUI.skin = customSkin;
		// The overlay is drawn only while playmode is 0, which OnTriggerEnter sets.
		if(GlobalStatic.playmode == 0) {
			GUI.color = new Color (1,1,1,0.7f);
			// The texture is drawn 2 pixels larger than the screen at 70% alpha to dim the scene
			// behind it, and the next line restores full alpha for the text.
			GUI.DrawTexture (new Rect(0,0,Screen.width+2,Screen.height+2), blackbg);
			GUI.color = new Color (1,1,1,1);
			
			GUI.Label(new Rect(110,80,100,20), "RESULTS =" , "ResultsLeft");
			GUI.Label(new Rect(110,100,100,20), "Base Score:" , "ResultsLeft");
			GUI.Label(new Rect(210,100,100,20), ""+GlobalStatic.playerscore , "ResultsRight");
			GUI.Label(new Rect(110,120,100,20), "Extra Health:" , "ResultsLeft");
			GUI.Label(new Rect(210,120,100,20), "+"+hitpoints, "ResultsRight");
			GUI.Label(new Rect(110,140,100,20), "Spare Ammo:" , "ResultsLeft");
			GUI.Label(new Rect(210,140,100,20), "+"+spareammo, "ResultsRight");
			GUI.Label(new Rect(110,160,100,20), "Spare Time:" , "ResultsLeft");
			GUI.Label(new Rect(210,160,100,20), "+"+sparetime, "ResultsRight");
			GUI.Label(new Rect(110,180,100,20), "Zenny Earned:" , "ResultsLeft");
			GUI.Label(new Rect(210,180,100,20), "+"+sparezenny, "ResultsRight");
			
			GUI.Label(new Rect(110,220,100,20), "BONUSES =" , "ResultsLeft");
			if(bonushp > 0) {
				GUI.Label(new Rect(110,240,100,20), "No Damage:" , "ResultsLeft");
				GUI.Label(new Rect(210,240,100,20), "+"+bonushp, "ResultsRight");
			}
			if (bonusammo > 0) {
				GUI.Label(new Rect(110,260,100,20), "Zero Aggression:" , "ResultsLeft");
				GUI.Label(new Rect(210,260,100,20), "+"+bonusammo, "ResultsRight");
			}
			GUI.Label(new Rect((Screen.width/2)+110,80,100,20), "TOTAL SCORE:" , "ResultsLeft");
			GUI.Label(new Rect((Screen.width/2)+210,80,100,20), ""+totalscore, "ResultsRight");
			
			// submitted becomes 1 only after Submit gets a reply with no error. Until then the
			// name field and the submit button stay on screen.
			if (submitted == 0) {
				// The text field caps the name at 16 characters and keeps the player's edits from
				// frame to frame.
				playername = GUI.TextField(new Rect((Screen.width/2)+110,120,200,30), playername, 16);
				score = totalscore.ToString();
				// blumecolor values 0 to 4 map to color names. Any other value keeps the previous
				// text, which starts as "Type".
				if(GlobalStatic.blumecolor == 0) {blume = "Green";}
				if(GlobalStatic.blumecolor == 1) {blume = "Red";}
				if(GlobalStatic.blumecolor == 2) {blume = "Blue";}
				if(GlobalStatic.blumecolor == 3) {blume = "Yellow";}
				if(GlobalStatic.blumecolor == 4) {blume = "Purple";}
				// clicked blocks a second submission while a request is in flight. WriteFile runs
				// at once, before the server has replied.
				if(clicked == 0 && GUI.Button(new Rect((Screen.width/2)+110,155,200,30), "Submit to Leaderboard?")) {
					clicked = 1;
					audio.Play();
					StartCoroutine(Submit(playername,score,haxor,blume));
					WriteFile(fileName);
				}
			}
			else {
				GUI.Label(new Rect((Screen.width/2)+110,155,100,20), "Your Score Has Been Sent" , "ResultsLeft");
				if(GUI.Button(new Rect((Screen.width/2)+110,200,200,50), "Go to Leaderboard")) {
					Application.OpenURL("http://games.example/?sp=scores/blumebear");
					audio.Play();
				}
			}
			
			if(GUI.Button(new Rect((Screen.width/2)+110,300,200,50), "Play Again?")) {
				// ResetGame is called on the GlobalStatic component of the object named _Control.
				GameObject.Find("_Control").GetComponent<GlobalStatic> ().ResetGame ();
			}
			GUI.Label(new Rect(110,Screen.height-80,600,20), "Thanks for playing Blumebear's Great Escape Demo Version 0.7 from Harborlight Studio!");
			GUI.Label(new Rect(110,Screen.height-60,600,20), "It's taking a long time, but the game is still moving forward!");
		}
	}
	
	/// <summary>
	/// Posts the name, score, legit code and color as form fields and waits until the request
	/// finishes. On an error, clicked goes back to 0 so the button reappears for a retry, and the
	/// error is printed. On success, submitted becomes 1, which switches OnGUI to the confirmation
	/// and the leaderboard button.
	/// </summary>
	public IEnumerator Submit (string playername, string score, string haxor, string blume) {
		WWWForm form = new WWWForm();
	    form.AddField("player", playername);
	    form.AddField("bgescore", score);
	    form.AddField("legit", haxor);
	    form.AddField("color", blume);
	    WWW submit = new WWW (url, form);
	    yield return submit;
	    if (submit.error != null) {
	    	clicked = 0;
	    	print (submit.error);	
	    }
	    else {
	    	submitted = 1;
	    }
	}
}
