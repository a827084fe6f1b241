/*
 * Shows a small score form centred on screen, with a name field, a masked score field and a Submit
 * button. Clicking Submit starts a coroutine that posts the name, the score and the haxor field as
 * form fields to url, then prints either the request's error or a success line.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class xScorePHP : MonoBehaviour
{
	public	string	playername = "Name";
	public	string	score = "Score";
	public	string	haxor = "YOUR_LEGIT_KEY";
	public	string	url = "http://arcade.example/scores/submitbge.php";

	public virtual void OnGUI ()
	{
		playername = GUI.TextField (new Rect ((Screen.width / 2) - 155, (Screen.height / 2) - 50, 310, 30), playername, 25);
		score = GUI.PasswordField (new Rect ((Screen.width / 2) - 155, (Screen.height / 2), 310, 30), score, '*', 25);
		if (GUI.Button (new Rect ((Screen.width / 2) - 155, (Screen.height / 2) - 155, 310, 30), "Submit"))
			StartCoroutine (Submit (playername, score, haxor));
	}
	public virtual IEnumerator Submit (string playername, string score, string haxor)
	{
		var form = new WWWForm ();
		form.AddField ("player", playername);
		form.AddField ("bgescore", score);
		form.AddField ("legit", haxor);
		var submit = new WWW (url, form);
		// The coroutine resumes only once the request has finished or failed, so error is read
		// after the outcome is known.
		yield return submit;
		if (submit.error != null) {
			print (submit.error);	
		} else {
			print ("Test ok");
		}
	}
}
