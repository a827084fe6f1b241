/*
 * Gives an object hit points that Bullet-tagged triggers reduce by GlobalStatic.blumeattack. Below
 * half health Update swaps in the broken material. Below 0.5 it adds the score, drops zenny
 * pickups and removes the object or its parent.
 */
using System;
using UnityEngine;

[Serializable]
public class scrDamage : MonoBehaviour
{
	public AudioSource hitSound;
	public AudioSource breakSound;
	public bool breakPlayed;
	public float hp;
	public int maxhp;
	public int score;
	public bool breakable;
	public Material broken;
	public bool replaceable;
	public GameObject replacewith;
	public bool hasChild;
	public GameObject objChild;
	public int zenDrop;
	public GameObject zenny;
	
	public virtual void Start()
	{
		// maxhp keeps the starting hp, truncated. For example, hp 10 with blumeattack 3 goes 10,
		// 7, 4 (broken, under 5), 1, then -2 (destroyed).
		maxhp = (int)hp;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bullet")
		{
			hp -= GlobalStatic.blumeattack;
			hitSound.Play();
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}
	
	public virtual void Update()
	{
		if (breakable && hp < maxhp * 0.5f)
		{
			GetComponent<Renderer>().material = broken;
			// The material is set every frame, but breakPlayed limits the break sound to a single
			// play.
			if (!breakPlayed)
			{
				breakPlayed = true;
				breakSound.Play();
			}
			if (hasChild && objChild != null)
			{
				objChild.GetComponent<Renderer>().material = broken;
			}
		}
		if (hp < 0.5f)
		{
			GlobalStatic.playerscore += score;
			GameObject drop1;
			// zenDrop values 1 to 3 spawn one to three pickups of fixed colours, and other values
			// drop none. The drops take the parent's rotation, so a parent must exist.
			if (zenDrop == 1)
			{
				drop1 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(0, 1.5f, -1), transform.parent.rotation) as GameObject;
				drop1.GetComponent<scrZenny>().type = "red";
			}
			GameObject drop2;
			if (zenDrop == 2)
			{
				drop1 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(2, 1.5f, 0), transform.parent.rotation) as GameObject;
				drop1.GetComponent<scrZenny>().type = "purple";
				drop2 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(-2, 1.5f, 0), transform.parent.rotation) as GameObject;
				drop2.GetComponent<scrZenny>().type = "blue";
			}
			if (zenDrop == 3)
			{
				drop1 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(3, 1.5f, -3), transform.parent.rotation) as GameObject;
				drop1.GetComponent<scrZenny>().type = "red";
				drop2 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(-3, 1.5f, -3), transform.parent.rotation) as GameObject;
				drop2.GetComponent<scrZenny>().type = "blue";
				GameObject drop3 = UnityEngine.Object.Instantiate(zenny, transform.position + new Vector3(0, 1.5f, 3), transform.parent.rotation) as GameObject;
				drop3.GetComponent<scrZenny>().type = "green";
			}
			// Destroying the parent also removes this object; the replacement is spawned first at
			// the parent's pose.
			if (replaceable)
			{
				UnityEngine.Object.Instantiate(replacewith, transform.parent.position, transform.parent.rotation);
				UnityEngine.Object.Destroy(transform.parent.gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
