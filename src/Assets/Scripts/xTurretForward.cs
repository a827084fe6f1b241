/*
 * On each frame while playmode is 1, turns the object part of the way toward target. The fraction
 * is strength*deltaTime capped at 1: for example, 1.5*0.02 = 0.03.
 */
using UnityEngine;

[System.Serializable]
public class xTurretForward : MonoBehaviour
{
	public	GameObject	moderead;
	public	Transform	target;
	public	float	strength = 1.5f;

	public	virtual	void	Update ()
	{
		if (GlobalStatic.playmode == 1) {
			var dir = Quaternion.LookRotation (target.position - transform.position);
			var st = Mathf.Min (strength * Time.deltaTime, 1);
			transform.rotation = Quaternion.Lerp (transform.rotation, dir, st);
		}
	}
}
