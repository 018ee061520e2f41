/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class levelNum : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	}
}
