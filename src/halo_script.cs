/*
 * Keeps this halo 1.5 units below floggy while the shared static HaloCurrentState is "active";
 * setting it to "destroy" from any script deactivates the halo, and Start resets the state.
 */
using UnityEngine;

public class halo_script : MonoBehaviour 
{
	public GameObject floggy;
	public static string HaloCurrentState = "active";

	void Start () 
	{
		HaloCurrentState = "active";
	}
	
	void Update () 
	{
		switch(HaloCurrentState)
		{
			case "active":
				transform.position = new Vector3(floggy.transform.position.x,floggy.transform.position.y-1.5f,floggy.transform.position.z);
			break;
			case "destroy" : 
				destroyHalo();
			break;

		}
	}

	void destroyHalo()
	{
		if(gameObject.activeInHierarchy==true)
		{
			gameObject.SetActive(false);
		}
	}
}
