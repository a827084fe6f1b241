/*
 * Drives the player vehicle from the input flags in scrInput and the mode in
 * GlobalStatic.playmode. In mode 1 it moves and turns the body through its CharacterController,
 * spins the tires to match and eases the turret toward the ahead point. In mode 2 the arms pitch
 * and the turret yaws under direct input. Both modes fire through ShootLeft and ShootRight. Shift
 * and S change playmode and the camera index that scrCam reads.
 */
using System;
using UnityEngine;

[Serializable]
public class scrBlumebear : MonoBehaviour
{
	public Transform ahead;
	public GameObject turret;
	public GameObject arms;
	public GameObject tireFL;
	public GameObject tireFR;
	public GameObject tireBL;
	public GameObject tireBR;
	public int speed;
	public float gravity = 20f;
	public float rotationSpeed = 150f;
	public int tireSpeed;
	public float turretSpeed = 1.5f;
	public Material colorType;
	public Texture texture0;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public Rigidbody bullet;
	public GameObject blast;
	public GameObject gunL;
	public GameObject gunR;
	public GameObject shotL;
	public GameObject shotR;
	
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded;
	private Vector3 angles = Vector3.zero;
	
	/// <summary>
	/// A blumecolor outside 0 to 4 leaves the material's texture as it is.
	/// </summary>
	public virtual void Start()
	{
		if (GlobalStatic.blumecolor == 0)
		{
			colorType.mainTexture = texture0;
		}
		if (GlobalStatic.blumecolor == 1)
		{
			colorType.mainTexture = texture1;
		}
		if (GlobalStatic.blumecolor == 2)
		{
			colorType.mainTexture = texture2;
		}
		if (GlobalStatic.blumecolor == 3)
		{
			colorType.mainTexture = texture3;
		}
		if (GlobalStatic.blumecolor == 4)
		{
			colorType.mainTexture = texture4;
		}
		angles.x = arms.transform.eulerAngles.x;
		angles.y = arms.transform.eulerAngles.y;
		angles.z = arms.transform.eulerAngles.y;
	}
	
	/// <summary>
	/// Fires only while ammo remains, and the count drops in the spawned bullet's own Start, not
	/// here. Each shot tilts the gun 30 degrees about x, with the opposite sign to ShootRight.
	/// </summary>
	public virtual void ShootLeft()
	{
		if (GlobalStatic.playerammo > 0)
		{
			shotL.GetComponent<AudioSource>().Play();
			gunL.transform.Rotate(-30, 0, 0);
			UnityEngine.Object.Instantiate(bullet, shotL.transform.position, shotL.transform.rotation);
			UnityEngine.Object.Instantiate(blast, shotL.transform.position, shotL.transform.rotation);
		}
	}
	
	public virtual void ShootRight()
	{
		if (GlobalStatic.playerammo > 0)
		{
			shotR.GetComponent<AudioSource>().Play();
			gunR.transform.Rotate(30, 0, 0);
			UnityEngine.Object.Instantiate(bullet, shotR.transform.position, shotR.transform.rotation);
			UnityEngine.Object.Instantiate(blast, shotR.transform.position, shotR.transform.rotation);
		}
	}
	
	public virtual void Update()
	{
		CharacterController controller = GetComponent<CharacterController>();
		speed = GlobalStatic.playerspeed;
		// Tires spin 30 degrees per second per unit of speed; for example playerspeed 5 gives 150
		// degrees per second.
		tireSpeed = GlobalStatic.playerspeed * 30;
		float turn = 0f;
		if (GlobalStatic.playmode == 1)
		{
			if (scrInput.press_up > 0)
			{
				// Forward and back give the left and right tires opposite signs. Turning in place,
				// which runs only with neither up nor down held, gives all four the same sign.
				tireFL.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireFR.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireBL.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireBR.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
			}
			if (scrInput.press_down > 0)
			{
				tireFL.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireFR.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireBL.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireBR.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
			}
			if (scrInput.press_left > 0 && scrInput.press_up == 0 && scrInput.press_down == 0)
			{
				tireFL.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireFR.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireBL.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
				tireBR.transform.Rotate(-tireSpeed * Time.deltaTime, 0, 0);
			}
			if (scrInput.press_right > 0 && scrInput.press_up == 0 && scrInput.press_down == 0)
			{
				tireFL.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireFR.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireBL.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
				tireBR.transform.Rotate(tireSpeed * Time.deltaTime, 0, 0);
			}
			if (scrInput.release_z > 0)
			{
				ShootLeft();
			}
			if (scrInput.release_x > 0)
			{
				ShootRight();
			}
			if (controller.isGrounded)
			{
				// The move vector is rebuilt only while grounded, which also clears the y speed
				// gravity built up. In the air the last vector is reused, so the body keeps its
				// motion while falling.
				moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				turn = Input.GetAxis("RotateTurn") * rotationSpeed;
			}
			controller.Move(moveDirection * Time.deltaTime);
			turn *= Time.deltaTime;
			transform.Rotate(0, turn, 0);
			// Forcing the arms' pitch to 90 and mirroring it in angles.x makes mode 2 start aiming
			// from 90.
			Vector3 armsEuler = arms.transform.eulerAngles;
			armsEuler.x = 90;
			arms.transform.eulerAngles = armsEuler;
			angles.x = 90;
			Quaternion targetRotation = Quaternion.LookRotation(ahead.position - turret.transform.position);
			// Capping the fraction at 1 keeps a long frame from overshooting. At 1.5 and 60 frames
			// a second, the turret closes about 2.5% of the remaining angle each frame.
			float turretStep = Mathf.Min(turretSpeed * Time.deltaTime, 1f);
			turret.transform.rotation = Quaternion.Lerp(turret.transform.rotation, targetRotation, turretStep);
		}
		// Gravity is applied after Move, so it takes effect on the next frame. Outside mode 1 the
		// y speed keeps growing until a grounded mode-1 frame replaces it.
		moveDirection.y -= gravity * Time.deltaTime;
		if (GlobalStatic.playmode == 2)
		{
			if (scrInput.press_up > 0)
			{
				angles.x -= 180 * Time.deltaTime;
			}
			if (scrInput.press_down > 0)
			{
				angles.x += 180 * Time.deltaTime;
			}
			// Pitch moves at 180 degrees per second within 40 to 130, and yaw and roll are copied
			// from the turret so the arms follow its heading.
			angles.x = Mathf.Clamp(angles.x, 40, 130);
			angles.y = turret.transform.eulerAngles.y;
			angles.z = turret.transform.eulerAngles.z;
			arms.transform.eulerAngles = new Vector3(angles.x, angles.y, angles.z);
			if (scrInput.press_left > 0)
			{
				turret.transform.Rotate(0, -90 * Time.deltaTime, 0);
			}
			if (scrInput.press_right > 0)
			{
				turret.transform.Rotate(0, 90 * Time.deltaTime, 0);
			}
			if (scrInput.release_z > 0)
			{
				ShootLeft();
			}
			if (scrInput.release_x > 0)
			{
				ShootRight();
			}
		}
		// The else-if keeps one press from switching 1 to 2 and straight back; modes 0 and 3 are
		// left unchanged.
		if (scrInput.release_shift == 1 && GlobalStatic.playmode != 0)
		{
			if (GlobalStatic.playmode == 1)
			{
				GlobalStatic.playmode = 2;
				GlobalStatic.camwas = 1;
				GlobalStatic.cam = 2;
			}
			else if (GlobalStatic.playmode == 2)
			{
				GlobalStatic.playmode = 1;
				GlobalStatic.camwas = 2;
				GlobalStatic.cam = 1;
			}
		}
		// Needs trans at 0 and mode 1 or 2, and sets trans to 10, which GlobalStatic.Update counts
		// down while holding control at 0.
		if (scrInput.release_s == 1 && GlobalStatic.playmode != 0 && GlobalStatic.trans == 0 && GlobalStatic.playmode < 3)
		{
			GlobalStatic.trans = 10;
			GlobalStatic.playmode = 3;
			GlobalStatic.camwas = 1;
			GlobalStatic.cam = 3;
			Debug.Log("BlumeS");
		}
	}
}
