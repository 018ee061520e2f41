/*
 * Lets the player fire a limited supply of cannonballs with the Space key, one ball in flight at a
 * time. Each shot launches a ball and schedules destroyBoul one second later to explode and remove
 * it. Start resets the static ammo count and lock.
 */
using UnityEngine;
using System.Collections;

public class Spower : MonoBehaviour {
	public static int numBoulet = 5;
	
	public AudioSource tir_canon;
	
	public AudioSource expl_boul_snd;
	
	public GameObject pos_boulet;
	public GameObject boulet;
	
	private delegate void DelayedMethod();
	public ParticleEmitter expl;
	private ParticleEmitter InstexplBoul;
	
	public ParticleEmitter fumee;
	
	private GameObject instBoulet;
	
	public static bool isBoulDestroy = false;
	
	IEnumerator WaitAndDo(float time, DelayedMethod method)
     {
         yield return new WaitForSeconds(time);
         method();
     }
	
	void Start () {
		numBoulet=5;
		isBoulDestroy=false;
	}
	
	void Update () {
		if ((numBoulet > 0)&&(!isBoulDestroy))
		{
			if(Input.GetKeyUp(KeyCode.Space)){
				tir_canon.Play();
		
				numBoulet--;
				
				instBoulet = Instantiate(boulet, pos_boulet.transform.position, Quaternion.identity) as GameObject;
				
				instBoulet.rigidbody.AddForce(pos_boulet.transform.forward * 4000);
				instBoulet.name = "boulet";
				
				// Blocks further shots until destroyBoul clears it, so at most one ball exists at
				// a time.
				isBoulDestroy = true;
				StopAllCoroutines();
				StartCoroutine(WaitAndDo(1, destroyBoul));
			}
		}
	}
	
	void destroyBoul(){
		// Starting from 5, the fifth shot leaves 0, so the cannon puffs smoke and deactivates
		// itself; the ball's explosion below still runs in the same call.
		if (numBoulet == 0){
			fumee.transform.position = gameObject.transform.position;
			fumee.Emit();
			
			gameObject.SetActive(false);
		}
	
		if (isBoulDestroy){
			expl_boul_snd.Play();
			
			InstexplBoul = Instantiate(expl, instBoulet.transform.position, Quaternion.identity) as ParticleEmitter;
			InstexplBoul.Emit();
			Destroy(instBoulet);
			isBoulDestroy = false;
			
		}
	}
}
