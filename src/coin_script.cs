/*
 * Keeps the coin count in one static field that outlives any Scene.
 */
using UnityEngine;

public class coin_script : MonoBehaviour {
	public static int nbCoinsGen;
}
