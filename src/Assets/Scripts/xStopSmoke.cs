/*
 * Five seconds after the object starts, turns off its particle emitter, so the emitter stops
 * making new particles.
 */
using UnityEngine;

[System.Serializable]
public class xStopSmoke : MonoBehaviour
{

	public	virtual	void	Start ()
	{
		Invoke ("StopEmitter", 5.0f);

	}
	public	virtual	void	StopEmitter ()
	{
		(GetComponent (typeof(ParticleEmitter)) as ParticleEmitter).emit = false;
	}
}
