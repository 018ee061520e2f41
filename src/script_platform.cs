/*
 * Spins the assigned platform about its vertical axis at 70 degrees per second.
 */
using UnityEngine;

public class script_platform : MonoBehaviour {
	public GameObject platform;
	
	void Start () {
	
	}
	
	void Update () {
	platform.transform.Rotate(0.0f, 70 * Time.deltaTime, 0.0f);
	}
}
