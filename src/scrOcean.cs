/*
 * Scrolls this renderer's main texture diagonally at a rate tied to elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class scrOcean : MonoBehaviour {
	public void Update() {
	renderer.material.SetTextureOffset ("_MainTex", new Vector2(-0.05f*Time.time,0.1f*Time.time));
	}
}
