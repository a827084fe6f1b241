/*
 * Plays the opening cutscene and then loads the level. Start picks textures for two materials from
 * the chosen color, places the fleet at z -350 and starts CutScene. CutScene is a timed coroutine
 * that changes the camera target, field of view, camera speed and an action number. Update eases
 * the camera toward the target each frame and moves the ocean, fleet, falling objects and drache
 * according to the current action. Finish resets shared game state and loads scnDemo07, either at
 * the end of the timeline or when Enter is pressed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scrIntro : MonoBehaviour {
	public Transform camSpot1;
	public Transform camSpot2;
	public Transform camSpot3;
	public Transform camSpot4;
	public Transform camSpot5;
	public Transform target;
	public float field = 40;
	public float camSpd = 1;
	public int action;
	public GameObject ocean;
	public Material color2;
	public Material color3;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Transform fleet;
	public Transform magPos;
	public Transform magnet;
	public Transform fallBear;
	public Transform fallMgnt;
	public Transform drache;
	public Transform dPoint1;
	public Transform dPoint2;
	
	public void Start () {
		color2.mainTexture = texture2;
		color3.mainTexture = texture3;
		// Color 2 or 3 puts texture1 on the matching material. Any other color keeps texture2 and
		// texture3.
		if (GlobalStatic.blumecolor == 2) {color2.mainTexture = texture1;}
		if (GlobalStatic.blumecolor == 3) {color3.mainTexture = texture1;}
		fleet.transform.position = new Vector3(0,0,-350);
		StartCoroutine(CutScene());
	}
	
	public void Finish () {
			// Resets the clock, score and zenny before the load so the level starts fresh. Setting
			// control to 1 lets scrInput update its flags again.
			GlobalStatic.countDownSeconds = 360;
			GlobalStatic.playerscore = 0;
			GlobalStatic.playerzenny = 0;
			GlobalStatic.control = 1;
			GlobalStatic.playmode = 1;
			GlobalStatic.cam = 1;
			GameObject .Find("_Control").GetComponent<GlobalStatic> ().ResetClock ();
			Application.LoadLevel("scnDemo07");
		}
		
	public IEnumerator CutScene () {
		// The waits add up to 35 seconds before Finish: 2+3+4+6+3+0.5+2+0.25+0.25+4+5+5.
		yield return new WaitForSeconds (2);
		action = 1;
		yield return new WaitForSeconds (3);
		target = camSpot2;
		field = 40; camSpd = 1;
		yield return new WaitForSeconds (4);
		action = 2;
		target = camSpot3;
		field = 35; camSpd = 0;
		yield return new WaitForSeconds (6);
		target = camSpot4;
		field = 45; camSpd = 0;
		yield return new WaitForSeconds (3);
		magnet.transform.position = magPos.transform.position;
		magnet.transform.rotation = magPos.transform.rotation;
		yield return new WaitForSeconds (0.5f);
		action = 3;
		target = camSpot5;
		field = 25; camSpd = 0;
		yield return new WaitForSeconds (2);
		action = 4;
		yield return new WaitForSeconds (0.25f);
		action = 5;
		yield return new WaitForSeconds (0.25f);
		action = 0;
		yield return new WaitForSeconds (4);
		action = 6;
		yield return new WaitForSeconds (5);
		action = 7;
		yield return new WaitForSeconds (5);
		Finish();
	}

	public void Update() {
		// With camSpd 1, each frame closes a deltaTime share of the remaining gap, about 1/60 at
		// 60 fps. When camSpd is 0 the ratio is infinite, and the interpolation clamps it to 1, so
		// the camera snaps straight to the target.
		transform.position = Vector3.Slerp(transform.position, target.position, Time.deltaTime/camSpd);
		transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime / camSpd);
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, field, Time.deltaTime / camSpd);
		// Pressing Enter skips the rest of the cutscene.
		if (scrInput.press_enter > 0) {Finish();}
		// Actions 0 and 1 scroll the ocean sideways over time. Action 2 pins the fleet at the
		// origin and scrolls the ocean along the other axis.
		if (action < 2) {ocean.renderer.material.SetTextureOffset ("_MainTex", new Vector2(-0.1f*Time.time,0));}
		if (action == 1) {fleet.transform.position = fleet.transform.position + new Vector3(0,0,100*Time.deltaTime);}
		if (action == 2) {
			fleet.transform.position = new Vector3(0,0,0);
			ocean.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0,-0.5f*Time.time));
		}
		if (action == 3) {
			// Action 3 drops both falling objects. Actions 4 and 5 last a quarter second each and
			// move fallBear up and then down while it moves forward.
			fallBear.transform.position = fallBear.transform.position + new Vector3(0,-58*Time.deltaTime/2,14*Time.deltaTime/2);
			fallMgnt.transform.position = fallMgnt.transform.position + new Vector3(0,-81*Time.deltaTime/2,-5*Time.deltaTime/1.5f);}
		if (action == 4) {fallBear.transform.position = fallBear.transform.position + new Vector3(0,14*Time.deltaTime,10*Time.deltaTime);}
		if (action == 5) {fallBear.transform.position = fallBear.transform.position + new Vector3(0,-14*Time.deltaTime,10*Time.deltaTime);}
		// Actions 6 and 7 ease drache toward dPoint1 and then toward dPoint2.
		if (action == 6) {drache.transform.position = Vector3.Slerp(drache.transform.position, dPoint1.position, Time.deltaTime);}
		if (action == 7) {drache.transform.position = Vector3.Slerp(drache.transform.position, dPoint2.position, Time.deltaTime);}
	}
}
