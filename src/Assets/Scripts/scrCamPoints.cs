/*
 * Each physics step, keeps this anchor at the target's x, at its z plus zOffset, and at its y plus
 * yOffset only when yFollow is set; rotation is not changed.
 */
using System;
using UnityEngine;

[Serializable]
public class scrCamPoints : MonoBehaviour
{
	public Transform target;
	public bool yFollow = true;
	public float yOffset;
	public float zOffset;
	
	public virtual void FixedUpdate()
	{
		float x = target.position.x;
		float y = target.position.y;
		float z = target.position.z;
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
		if (yFollow)
		{
			Vector3 position2 = transform.position;
			position2.y = y + yOffset;
			transform.position = position2;
		}
		Vector3 position3 = transform.position;
		position3.z = z + zOffset;
		transform.position = position3;
	}
}
