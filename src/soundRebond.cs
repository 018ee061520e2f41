/*
 * Plays the assigned bounce sound each time an object tagged "palet" hits this object.
 */
using UnityEngine;

public class soundRebond : MonoBehaviour 
{
	public AudioSource sound_rebond;
	void Start () 
	{}
	
	void Update () 
	{}


	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag == "palet" ) 
		{
			sound_rebond.Play();
		}
	}


}
