/*
 * Places a character by GlobalStatic.playmode: in modes 1 and 2 it rides 3 units above blume with
 * blume's rotation, and in mode 3 input walks and turns it under gravity, returning to mode 1 near
 * blume.
 */
using UnityEngine;

[System.Serializable]
public class scrServbot : MonoBehaviour {
	public Animation serv;
	public int speed = 10;
	public float gravity = 20.0f;
	public float turnSpeed = 480.0f;
	public Transform blume;
	public Vector3 pilot;
	
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;

	public void Update() {
		CharacterController controller = GetComponent (typeof(CharacterController)) as CharacterController;
		float turn = 0;
		if (GlobalStatic.playmode == 1 || GlobalStatic.playmode == 2) {
			controller.enabled = false;
			transform.position = blume.transform.position;
			Vector3 raised = transform.position;
			raised.y = blume.transform.position.y + 3;
			transform.position = raised;
			transform.rotation = blume.transform.rotation;
		}
		if (GlobalStatic.playmode == 3) {
			controller.enabled = true;
			if (scrInput.press_up > 0) {
				serv.CrossFade ("walk");
			}
			if (scrInput.press_down > 0) {
				serv.CrossFade ("walk");
				speed = 6;
			}
			// Speed is 6 only while press_down is held and goes back to 10 on any frame it is 0.
			if (scrInput.press_down == 0) {speed = 10;}
			if (scrInput.press_up == 0 && scrInput.press_down == 0) {serv.CrossFade ("idle");}
			if (scrInput.release_s == 1 && GlobalStatic.trans == 0) {
				pilot = blume.transform.position;
				float dist = Vector3.Distance(transform.position,pilot);
				Debug.Log(dist);
				// Only within 8 units; setting trans to 10 also blocks this check until trans is 0
				// again.
				if (dist < 8) {
					GlobalStatic.trans = 10;
					GlobalStatic.playmode = 1;
					GlobalStatic.camwas = 3;
					GlobalStatic.cam = 1;
					Debug.Log("ServS");
				}
			}
			// In the air the last moveDirection is kept, so forward speed carries on while y drops
			// by gravity each frame; the next grounded frame rebuilds it with y at 0.
			if (controller.isGrounded) {
				moveDirection = new Vector3 (0, 0, Input.GetAxis ("Vertical"));
				moveDirection = transform.TransformDirection (moveDirection);
				moveDirection *= speed;
				turn = Input.GetAxis ("RotateTurn") * turnSpeed;
			}
			controller.Move (moveDirection * Time.deltaTime);
			turn *= Time.deltaTime;
			transform.Rotate(0, turn, 0);
			moveDirection.y -= gravity * Time.deltaTime;
		}
	}
}
