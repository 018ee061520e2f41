/*
 * Shares one static feedback string that scripts set and tests read.
 */
using UnityEngine;

public class FeedbackGUI : MonoBehaviour {
	public static string currentFeedback;
}
