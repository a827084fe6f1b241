/*
 * Each bullet takes one ammo when it starts, moves along its local up axis at bulletspeed per
 * second, and dies after 3 seconds or on touching Land.
 */
using System;
using UnityEngine;

[Serializable]
public class scrBulletBlume : MonoBehaviour
{
	public int bulletspeed;
	
	public virtual void Start()
	{
		GlobalStatic.playerammo--;
		UnityEngine.Object.Destroy(gameObject, 3);
	}
	
	public virtual void Update()
	{
		transform.Translate(Vector3.up * (bulletspeed * Time.deltaTime));
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Land")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
