/*
 * Recycles this object once Lifetime seconds have passed since it was last enabled.
 */
using UnityEngine;

public class particle_kill : MonoBehaviour 
{
	public float Lifetime;
	private float time;

	void OnEnable()
	{
		time = Time.time;
	}
	
	void Update () 
	{
		if(Time.time >= time + Lifetime)
		{
			gameObject.Recycle();
		}
	}
}
