/*
 * Drives an enemy that, beyond level 2, slides sideways and reverses when it hits either named
 * side collider. Its object name acts as a flag: a "palet" hit renames it "collided", drops coins
 * from the shared counter, and a coroutine restores "uncollided" two seconds later. A "boulet" hit
 * adds four coins, emits an explosion, destroys both objects and clears Spower.isBoulDestroy.
 */
using UnityEngine;
using System.Collections;

public class enemy02_script : MonoBehaviour 
{
	public AudioSource rire_snd;
	public AudioSource coll_flog;
	//sound of destroy enemy
	public AudioSource expl_boul_snd;
	public GameObject prefCoin;
	public ParticleEmitter expl;

	ParticleEmitter InstexplEn;
	GameObject Floggy;
	GameObject instCoin;

	int i;
	/// <summary>
	/// Horizontal speed in units per second; its sign is the direction, flipped on each side-wall
	/// hit.
	/// </summary>
	float sens = 7f;

	// WaitAndDo function
	private IEnumerator WaitAndDo(float time, DelayedMethod method) 
	{
		yield return new WaitForSeconds(time);
		method();
	}

	private delegate void DelayedMethod();

	void Start () 
	{
		//Renommage de la barre en "uncollided" pour effet une seule fois sur collision
		gameObject.name = "uncollided";
	}

	void Update () 
	{
		if(levelManager.currentLevel > 2)
			movingEn();
	}



	void OnCollisionEnter(Collision collision) 
	{
		if(collision.gameObject.name == "colider_right" || collision.gameObject.name == "colider_right001")
		{
			sens = sens*-1;
		}

		if(gameObject.name == "uncollided" && collision.gameObject.tag == "palet")
		{
			coll_flog.Play();
			gameObject.name = "collided";
			Floggy = GameObject.FindGameObjectsWithTag("palet")[0];
			StartCoroutine(WaitAndDo(2f, new DelayedMethod(reactivateEn)));
			// Each of the four passes spawns a coin only while coin_script.nbCoinsGen is positive,
			// so with 2 coins left just two drop and the counter stops at 0.
			for(int x = 0; x < 4; x++)
			{
				if(coin_script.nbCoinsGen > 0)
				{
					instCoin = (GameObject)Instantiate(prefCoin, Floggy.transform.position, Quaternion.identity);
					instCoin.rigidbody.AddForce(new Vector3(-0.2f, 1, 0) * Time.time * 10);
					instCoin.name = "perdue";
					coin_script.nbCoinsGen--;
					rire_snd.Play();
				}
			}
		}

		if(collision.gameObject.name == "boulet")
		{
			coin_script.nbCoinsGen = coin_script.nbCoinsGen+4;

			FeedbackGUI.currentFeedback = "killEn";    // feedback message
			
			InstexplEn = (ParticleEmitter)Instantiate(expl, collision.gameObject.transform.position, Quaternion.identity);
			InstexplEn.Emit();
			Destroy(collision.gameObject);
			Destroy(gameObject);
			Spower.isBoulDestroy = false;	//Autorise la possibilite de faire un autre tir

			expl_boul_snd.Play();
		}
	}
	void OnTriggerEnter(Collider collider)
	{
	}
	void reactivateEn()
	{
		gameObject.name = "uncollided";
	}
	void movingEn()
	{
		gameObject.transform.Translate(Vector3.right * Time.deltaTime * sens);
	}
}
