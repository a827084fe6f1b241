/*
 * Drives a test bear through its CharacterController on each physics step. On the ground, the
 * horizontal and vertical axes give a speed-scaled move in the object's own frame and the
 * RotateTurn axis gives a turn, while gravity pulls the move down on every step. The up arrow and
 * X key, tracked through the press_forward and press_x flags, cross-fade between the clips whose
 * wrap modes Start sets, and blumetype picks one of three materials for blumemesh.
 */
using UnityEngine;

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
		this.animation ["idle"].wrapMode = WrapMode.ClampForever;
		this.animation ["shooting"].wrapMode = WrapMode.ClampForever;
		this.animation ["wheelsforward"].wrapMode = WrapMode.Loop;
	}
	public	virtual	void	FixedUpdate ()
	{
		var controller = (GetComponent (typeof(CharacterController)) as CharacterController);
		var rotation = 0.0f;
		if (controller.isGrounded) {
			moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			moveDirection = transform.TransformDirection (moveDirection);
			moveDirection *= speed;
			// rotation stays zero while airborne, so the bear turns only on the ground.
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
		// moveDirection keeps its value between steps, so in the air the last ground move carries
		// on while y drops by gravity*deltaTime each step.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
		rotation *= Time.deltaTime;
		transform.Rotate (0, rotation, 0);
		if (Input.GetKey (KeyCode.X) && press_x == 0)
			press_x = 1;
		if (Input.GetKey (KeyCode.X) && press_x == 1)
			this.animation.CrossFade ("shooting");
		// This block runs after the up-arrow block, so on the step X is released, idle overrides
		// any clip chosen earlier in the same step.
		if (!Input.GetKey (KeyCode.X) && press_x == 1) {
			this.animation.CrossFade ("idle");
			press_x = 0;
		}
		// A blumetype other than 1, 2 or 3 leaves the mesh's current material.
		if (blumetype == 1)
			blumemesh.renderer.material = type1;
		if (blumetype == 2)
			blumemesh.renderer.material = type2;
		if (blumetype == 3)
			blumemesh.renderer.material = type3;
	}
}
