/*
 * Lowers the spawned effect by 0.02 units and destroys it 0.05 seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class scrBulletBlast : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Object.Destroy(gameObject, 0.05f);
		Vector3 position = transform.position;
		position.y -= 0.02f;
		transform.position = position;
	}
}
