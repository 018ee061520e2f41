/*
 * Destroys any object tagged enemy that enters this object's trigger, spawning an explosion effect
 * at its position and setting the shared feedback message to killEn.
 */
using UnityEngine;

public class explosionBoul : MonoBehaviour {
	public ParticleEmitter explEn;
	private ParticleEmitter InstexplEn;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "enemy"){
			InstexplEn = Instantiate(explEn, collider.gameObject.transform.position, Quaternion.identity) as ParticleEmitter;
			InstexplEn.Emit();
			
			Destroy (collider.gameObject);
			FeedbackGUI.currentFeedback = "killEn";
		}
	}
}
