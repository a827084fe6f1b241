/*
 * Clicking this object's collider stores its clickValue in GlobalStatic.mouseClick.
 */
using UnityEngine;

[System.Serializable]
public class scrMouse : MonoBehaviour {
	public int clickValue;
	public void OnMouseDown () {
		GlobalStatic.mouseClick = clickValue;
	}
}
