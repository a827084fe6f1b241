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
			Vector3 position = posDrive.position;
			Quaternion rotation = posDrive.rotation;
			transform.position = Vector3.Slerp(transform.position, position, Time.deltaTime * 15);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 15);
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 20, Time.deltaTime * 15);
			RenderSettings.fog = !enabled;
		}
		if (GlobalStatic.cam == 2)
		{
			Vector3 position2 = posTurret.position;
			Quaternion rotation2 = posTurret.rotation;
			transform.position = Vector3.Slerp(transform.position, position2, Time.deltaTime * 8);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation2, Time.deltaTime * 8);
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 60, Time.deltaTime * 8);
			RenderSettings.fog = enabled;
		}
		if (GlobalStatic.cam == 3)
		{
			Vector3 position3 = posServbot.position;
			Quaternion rotation3 = posServbot.rotation;
			transform.position = Vector3.Slerp(transform.position, position3, Time.deltaTime * 8);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation3, Time.deltaTime * 8);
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
