/*
 * Moves the camera between four anchors chosen by GlobalStatic.cam, which scrBlumebear sets when
 * the play mode changes. Indexes 1 to 3 ease position, rotation and field of view toward their
 * anchor each frame, and 4 snaps at once.
 */
using System;
using UnityEngine;

[Serializable]
public class scrCam : MonoBehaviour
{
	public Transform posDrive;
	public Transform posTurret;
	public Transform posServbot;
	public Transform posGoal;
	
	public virtual void Start()
	{
		transform.position = posDrive.position;
		transform.rotation = posDrive.rotation;
		GetComponent<Camera>().fieldOfView = 20;
	}
	
	public virtual void Update()
	{
		if (GlobalStatic.cam == 1)
		{
			// A fraction of deltaTime times 15 closes about a quarter of the gap per frame at 60
			// frames a second, so the speed of the ease depends on frame rate.
			transform.position = Vector3.Slerp(transform.position, posDrive.position, Time.deltaTime * 15);
			transform.rotation = Quaternion.Slerp(transform.rotation, posDrive.rotation, Time.deltaTime * 15);
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 20, Time.deltaTime * 15);
			// enabled is this component's own flag and is true while Update runs, so index 1 turns
			// fog off and the others turn it on.
			RenderSettings.fog = !enabled;
		}
		if (GlobalStatic.cam == 2)
		{
			transform.position = Vector3.Slerp(transform.position, posTurret.position, Time.deltaTime * 8);
			transform.rotation = Quaternion.Slerp(transform.rotation, posTurret.rotation, Time.deltaTime * 8);
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 60, Time.deltaTime * 8);
			RenderSettings.fog = enabled;
		}
		if (GlobalStatic.cam == 3)
		{
			transform.position = Vector3.Slerp(transform.position, posServbot.position, Time.deltaTime * 8);
			transform.rotation = Quaternion.Slerp(transform.rotation, posServbot.rotation, Time.deltaTime * 8);
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 40, Time.deltaTime * 8);
			RenderSettings.fog = enabled;
		}
		if (GlobalStatic.cam == 4)
		{
			transform.position = posGoal.position;
			transform.rotation = posGoal.rotation;
			GetComponent<Camera>().fieldOfView = 30;
			RenderSettings.fog = enabled;
		}
	}
}
