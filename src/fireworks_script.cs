using UnityEngine;

public class fireworks_script : MonoBehaviour {
	/// <summary>
	/// Static, so it stays true across scene reloads and fireworks emit only once per run.
	/// </summary>
	public static bool isEmited = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		switch (game.currentstate){
			case "congrats":
				EmitPart();
				break;
		}
		
	}
	
	void EmitPart(){
		if (!isEmited){
			particleEmitter.Emit();
			isEmited = true;
		}
	}
	
}
