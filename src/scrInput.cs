/*
 * Turns raw keyboard state into static per-key flags that other scripts read, such as scrIntro
 * checking press_enter. On each Update while GlobalStatic.control is 1, a key going down sets its
 * press and hold flags. For most keys, letting go clears those flags and raises a release flag for
 * a single frame. The flags are static, so one instance updates them for every reader, and they
 * keep their last values while control is not 1.
 */
using UnityEngine;

[System.Serializable]
public class scrInput : MonoBehaviour {
	 /// <summary>
	 /// Every flag is 0 or 1. A press flag stays 1 for as long as the key is held, not just on the
	 /// first frame.
	 /// </summary>
	 static public  int press_up;
	 static public  int hold_up;
	 static public  int release_up;
	 static public  int press_down;
	 static public  int hold_down;
	 static public  int release_down;
	 static public  int press_left;
	 static public  int hold_left;
	 static public  int press_right;
	 static public  int hold_right;
	 static public  int press_shift;
	 static public  int hold_shift;
	 static public  int release_shift;
	 static public  int press_enter;
	 static public  int hold_enter;
	 static public  int release_enter;
	 static public  int press_s;
	 static public  int hold_s;
	 static public  int release_s;
	 static public  int press_z;
	 static public  int hold_z;
	 static public  int release_z;
	 static public  int press_x;
	 static public  int hold_x;
	 static public  int release_x;
	
	public void Update () {
		if (GlobalStatic.control == 1) {
			//UpKey
			if(Input.GetKey (KeyCode.UpArrow) && press_up == 0) {
				press_up = 1;
			}
			// press_up was set just above, so hold_up also becomes 1 on the first frame the key is
			// down. Press and hold therefore rise together.
			if(Input.GetKey (KeyCode.UpArrow) && press_up == 1) {
				hold_up = 1;
			}
			// release_up is 1 only on the frame the key is first seen up after a press. The else
			// branch clears it on the next frame.
			if(!Input.GetKey (KeyCode.UpArrow) && press_up == 1) {
				press_up = 0;
				hold_up = 0;
				release_up = 1;
			}
			else {
				release_up = 0;
			}
			//DownKey
			if(Input.GetKey ("down") && press_down == 0) {
				press_down = 1;
			}
			if(Input.GetKey ("down") && press_down == 1) {
				hold_down = 1;
			}
			if(!Input.GetKey ("down") && press_down == 1) {
				press_down = 0;
				hold_down = 0;
				release_down = 1;
			}
			else {
				release_down = 0;
			}
			//LeftKey
			if(Input.GetKey ("left") && press_left == 0) {
				press_left = 1;
			}
			if(Input.GetKey ("left") && press_left == 1) {
				hold_left = 1;
			}
			// Left and right have no release flag. Their flags are cleared on every frame the key
			// is up.
			if(!Input.GetKey ("left")) {
				press_left = 0;
				hold_left = 0;
			}
			//RightKey
			if(Input.GetKey ("right") && press_right == 0) {
				press_right = 1;
			}
			if(Input.GetKey ("right") && press_right == 1) {
				hold_right = 1;
			}
			if(!Input.GetKey ("right")) {
				press_right = 0;
				hold_right = 0;
			}
			//ShiftKey
			if(Input.GetKey (KeyCode.RightShift) || Input.GetKey (KeyCode.LeftShift) && press_shift == 0) {
				press_shift = 1;
			}
			if(Input.GetKey (KeyCode.RightShift) || Input.GetKey (KeyCode.LeftShift) && press_shift == 1) {
				hold_shift = 1;
			}
			if(!Input.GetKey (KeyCode.RightShift) && !Input.GetKey (KeyCode.LeftShift) && press_shift == 1) {
				press_shift = 0;
				hold_shift = 0;
				release_shift = 1;
			}
			else {					
				release_shift = 0;
			}
			//EnterKey
			if(Input.GetKey (KeyCode.Return) && press_enter == 0) {
				press_enter = 1;
			}
			if(Input.GetKey (KeyCode.Return) && press_enter == 1) {
				hold_enter = 1;
			}
			if(!Input.GetKey (KeyCode.Return) && press_enter == 1) {
				press_enter = 0;
				hold_enter = 0;
				release_enter = 1;
			}
			else {					
				release_enter = 0;
			}
			//SKey
			if(Input.GetKey ("s") && press_s == 0) {
				press_s = 1;
			}
			if(Input.GetKey ("s") && press_s == 1) {
				hold_s = 1;
			}
			if(!Input.GetKey ("s") && press_s == 1) {
				press_s = 0;
				hold_s = 0;
				release_s = 1;
			}
			else {
				release_s = 0;
			}
			//ZKey
			if(Input.GetKey ("z") && press_z == 0) {
				press_z = 1;
			}
			if(Input.GetKey ("z") && press_z == 1) {
				hold_z = 1;
			}
			if(!Input.GetKey ("z") && press_z == 1) {
				press_z = 0;
				hold_z = 0;
				release_z = 1;
			}
			else {
				release_z = 0;
			}
			//XKey
			if(Input.GetKey ("x") && press_x == 0) {
				press_x = 1;
			}
			if(Input.GetKey ("x") && press_x == 1) {
				hold_x = 1;
			}
			if(!Input.GetKey ("x") && press_x == 1) {
				press_x = 0;
				hold_x = 0;
				release_x = 1;
			}
			else {
				release_x = 0;
			}

		}
		if(Input.GetKey ("b")) {
			GlobalStatic.playerammo += 2;
		}
	}
}
