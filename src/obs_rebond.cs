/*
 * Plays a bounce sound whenever an object tagged "palet" collides with this obstacle.
 */
using UnityEngine;

public class obs_rebond : MonoBehaviour 
{
	public AudioSource sound_rebond02;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}


	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag == "palet" ) 
		{
			sound_rebond02.Play (); 
		}
	}


}
