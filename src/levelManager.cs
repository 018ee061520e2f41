using UnityEngine;

public class levelManager : MonoBehaviour {
	/// <summary>
	/// Static counters shared across scenes.
	/// </summary>
	public static int nbSPower;
	
	public static int currentLevel = 1;
	
	/// <summary>
	/// Mute setting shared by all scripts.
	/// </summary>
	public static bool VolisMute = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
