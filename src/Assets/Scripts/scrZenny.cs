/*
 * When an object tagged Player enters, adds 50, 100, 200 or 500 to GlobalStatic.playerzenny for
 * red, blue, purple or green, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class scrZenny : MonoBehaviour
{
	public string type;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (type == "red")
			{
				GlobalStatic.playerzenny += 50;
			}
			if (type == "blue")
			{
				GlobalStatic.playerzenny += 100;
			}
			if (type == "purple")
			{
				GlobalStatic.playerzenny += 200;
			}
			if (type == "green")
			{
				GlobalStatic.playerzenny += 500;
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
