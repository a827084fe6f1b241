using UnityEngine;

using System;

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
		score = GUI.PasswordField (new Rect ((Screen.width / 2) - 155, (Screen.height / 2), 310, 30), score, "*" [0], 25);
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
		yield return submit;
		if (submit.error != null) {
			print (submit.error);	
		} else {
			print ("Test ok");
		}
	}
	public	virtual	void	Main ()
	{
	}
}
[System.Serializable]
public class xStopSmoke : MonoBehaviour
{

	public	virtual	void	Start ()
	{
		Invoke ("StopEmitter", 5.0f);

	}
	public	virtual	void	StopEmitter ()
	{
		(GetComponent (typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
	}
	public	virtual	void	Main ()
	{
	}
}
[System.Serializable]
public class xTestMotion : MonoBehaviour
{
    public	float	speed = 6.0f;
    public	float	jumpSpeed = 8.0f;
    public	float	gravity = 20.0f;
    public	float	rotationSpeed = 100.0f;
    public	int	press_x;
    public	int	press_forward;
    public	Material	type1;
    public	Material	type2;
    public	Material	type3;
    public	int	blumetype;
    public	Transform	blumemesh;
    private     Vector3     moveDirection = Vector3.zero;
    private     bool        grounded;

	public	virtual	void	Start ()
	{
		this.animation.wrapMode = WrapMode.Once;
		(this.animation as Animation) ["idle"].wrapMode = WrapMode.ClampForever;
		(this.animation as Animation) ["shooting"].wrapMode = WrapMode.ClampForever;
		(this.animation as Animation) ["wheelsforward"].wrapMode = WrapMode.Loop;
	}
	public	virtual	void	FixedUpdate ()
	{
		var controller = (GetComponent (typeof(CharacterController)) as CharacterController);
		var rotation = 0.0f;
		if (controller.isGrounded) {
			moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
			rotation = Input.GetAxis ("RotateTurn") * rotationSpeed;
		}
		if (Input.GetKey (KeyCode.UpArrow) && press_x == 0)
			press_forward = 1;
		if (Input.GetKey (KeyCode.UpArrow) && press_forward == 1)
			this.animation.CrossFade ("wheelsforward");
		if (!Input.GetKey (KeyCode.UpArrow) && press_forward == 1) {
			press_forward = 0;
			if (press_x == 1)
				this.animation.CrossFade ("shooting");
			else
				this.animation.CrossFade ("idle");
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
		rotation *= Time.deltaTime;
		transform.Rotate (0, rotation, 0);
		if (Input.GetKey (KeyCode.X) && press_x == 0)
			press_x = 1;
		if (Input.GetKey (KeyCode.X) && press_x == 1)
			this.animation.CrossFade ("shooting");
		if (!Input.GetKey (KeyCode.X) && press_x == 1) {
			this.animation.CrossFade ("idle");
			press_x = 0;
		}
		if (blumetype == 1)
			blumemesh.renderer.material = type1;
		if (blumetype == 2)
			blumemesh.renderer.material = type2;
		if (blumetype == 3)
			blumemesh.renderer.material = type3;
	}
	public	virtual	void	Main ()
	{
	}
}
[System.Serializable]
public class xTitleScreen : MonoBehaviour
{
	public	GUISkin	customSkin;
	public	int	show;

	public	virtual	void	Select ()
	{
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
	public	virtual	void	Main ()
	{
	}
}
[System.Serializable]
public class xTurretForward : MonoBehaviour
{
	public	GameObject	moderead;
	public	Transform	target;
	public	float	strength = 1.5f;

	public	virtual	void	Update ()
	{
		var modename = GlobalStatic.playmode;
		if (modename == 1) {
			var dir = Quaternion.LookRotation (target.position - transform.position);
			var st = Mathf.Min (strength * Time.deltaTime, 1);
			transform.rotation = Quaternion.Lerp (transform.rotation, dir, st);
		}
	}
	public	virtual	void	Main ()
	{
	}
}
