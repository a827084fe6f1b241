using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class scrDestruct : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds, counted from Start, before this whole game object is destroyed.
	/// </summary>
	public float wait;
	
	public virtual void Start()
	{
		StartCoroutine(Destruct());
	}
	
	public virtual IEnumerator Destruct()
	{
		yield return new WaitForSeconds(wait);
		// Removes the entire game object, not only this component.
		UnityEngine.Object.Destroy(gameObject);
	}
}
