/*
 * Keeps the game state as one static string that outlives any Scene.
 */
using UnityEngine;

public class game : MonoBehaviour {
	public static string currentstate;
}
