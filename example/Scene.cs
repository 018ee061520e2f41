/*
 * Builds a small scene of game objects and scripts on the stub engine, wires each script's sounds,
 * templates and emitters, then drives it frame by frame and prints its state. The constructor
 * empties the shared object list before creating anything, so only the newest Scene's objects are
 * ticked. Play advances the clock in quarter-second frames, Fire presses Space just before
 * playing, and Hit delivers a collision message directly. Main runs one scripted game through
 * these helpers and prints a snapshot after each step.
 */
using System;
using UnityEngine;

public class Scene
{
	public GameObject floggy, halo, cannon, enemy, enemy2, side, platform, obstacle, wall, fireworks;
	public Spower spower;
	public enemy02_script enemyScript;

	public Scene()
	{
		GameObject.all.Clear();
		floggy = new GameObject("Floggy") { tag = "palet" };
		floggy.transform.position = new Vector3(2, 3, 0);
		halo = new GameObject("halo");
		halo.AddComponent<halo_script>().floggy = floggy;
		cannon = new GameObject("canon");
		spower = cannon.AddComponent<Spower>();
		spower.tir_canon = cannon.AddComponent<AudioSource>();
		spower.expl_boul_snd = cannon.AddComponent<AudioSource>();
		spower.pos_boulet = new GameObject("pos_boulet");
		spower.pos_boulet.transform.position = new Vector3(0, 1, 2);
		spower.boulet = Prefab("boulet");
		spower.boulet.AddComponent<Rigidbody>();
		spower.expl = Prefab("expl").AddComponent<ParticleEmitter>();
		spower.expl.gameObject.AddComponent<explosionBoul>().explEn = Prefab("explEn").AddComponent<ParticleEmitter>();
		spower.fumee = new GameObject("fumee").AddComponent<ParticleEmitter>();
		enemy = new GameObject("enemy") { tag = "enemy" };
		enemyScript = enemy.AddComponent<enemy02_script>();
		enemyScript.rire_snd = enemy.AddComponent<AudioSource>();
		enemyScript.coll_flog = enemy.AddComponent<AudioSource>();
		enemyScript.expl_boul_snd = enemy.AddComponent<AudioSource>();
		enemyScript.prefCoin = Prefab("coin");
		enemyScript.prefCoin.AddComponent<Rigidbody>();
		enemyScript.expl = Prefab("explEnemy").AddComponent<ParticleEmitter>();
		side = new GameObject("colider_right");
		enemy2 = new GameObject("enemy2") { tag = "enemy" };
		enemy2.AddComponent<Collider>();
		platform = new GameObject("platform");
		platform.AddComponent<script_platform>().platform = platform;
		obstacle = new GameObject("obstacle");
		obstacle.AddComponent<obs_rebond>().sound_rebond02 = obstacle.AddComponent<AudioSource>();
		wall = new GameObject("wall");
		wall.AddComponent<soundRebond>().sound_rebond = wall.AddComponent<AudioSource>();
		fireworks = new GameObject("fireworks");
		fireworks.AddComponent<fireworks_script>();
		fireworks.AddComponent<ParticleEmitter>();
		var level = new GameObject("level");
		level.AddComponent<levelManager>();
		level.AddComponent<levelNum>();
	}

	/// <summary>
	/// Creates an object and takes it back out of the shared list, so it is never ticked, found or
	/// printed; it serves only as a template for Instantiate, whose copies do join the list.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		GameObject.all.Remove(prefab);
		return prefab;
	}

	/// <summary>
	/// Returns the first listed object with that name, or null; templates never match because they
	/// are not listed.
	/// </summary>
	public static GameObject Find(string name) => GameObject.all.Find(g => g.name == name);

	public static void Hit(GameObject target, GameObject other)
	{
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
	}

	public void Play(float seconds)
	{
		// Runs 0.25 s frames while t is below seconds: 1 gives four frames, 0.5 gives two and 1.25
		// gives five; 0.3 would round up to two frames.
		for (float t = 0; t < seconds; t += 0.25f)
			GameObject.PlayFrame(0.25f);
	}

	public void Fire(float seconds)
	{
		// The release lasts only the first frame, because each frame clears released keys at its
		// end, so one Fire is one key press however long it plays.
		Input.Release(KeyCode.Space);
		Play(seconds);
	}

	void Show(string step)
	{
		// Find("boulet")?. short-circuits the whole chain, so force prints empty when no ball
		// exists; a star marks each listed object whose emitter has emitted.
		Console.WriteLine($"{step}: balls={Spower.numBoulet} coins={coin_script.nbCoinsGen} feedback={FeedbackGUI.currentFeedback} enemy={enemy.name}{enemy.transform.position}"
			+ $" force={Find("boulet")?.rigidbody.force} sounds(tir,expl,coll,rire,explEn,rebond02,rebond)={spower.tir_canon.plays},{spower.expl_boul_snd.plays},{enemyScript.coll_flog.plays},{enemyScript.rire_snd.plays},{enemyScript.expl_boul_snd.plays},{obstacle.GetComponent<AudioSource>().plays},{wall.GetComponent<AudioSource>().plays}"
			+ $" emitted(fumee,fireworks)={spower.fumee.emitted},{fireworks.GetComponent<ParticleEmitter>().emitted} halo={halo.activeInHierarchy}{halo.transform.position} platform={platform.transform.eulerAngles.y} cannon={cannon.activeInHierarchy}"
			+ $" scene={string.Join(",", GameObject.all.ConvertAll(g => g.name + (g.GetComponent<ParticleEmitter>()?.emitted > 0 ? "*" : "")))}");
	}

	public static void Main()
	{
		var s = new Scene();
		// Statics are set after construction because the constructor resets only the object list;
		// level 3 is where the tests first see the enemy move.
		levelManager.currentLevel = 3;
		coin_script.nbCoinsGen = 3;
		s.Play(1);
		s.Show("level 3, one second");
		Hit(s.enemy, s.side);
		s.Play(0.5f);
		s.Show("enemy hits colider_right, half a second");
		Hit(s.enemy, s.floggy);
		s.Show("enemy hits Floggy");
		s.Play(2);
		s.Show("two seconds later");
		s.Fire(0.25f);
		s.Show("Space released");
		s.Fire(1);
		s.Show("Space again, one second later");
		s.Fire(0.25f);
		Hit(s.enemy, Find("boulet"));
		s.Show("Space, the ball hits the enemy");
		Find("expl").SendMessage("OnTriggerEnter", s.enemy2.GetComponent<Collider>());
		s.Show("the explosion meets enemy2");
		Hit(s.obstacle, s.floggy);
		Hit(s.wall, s.floggy);
		s.Show("Floggy bounces on the obstacle and the wall");
		for (int shot = 0; shot < 3; shot++)
			s.Fire(1.25f);
		s.Show("the last three balls");
		halo_script.HaloCurrentState = "destroy";
		game.currentstate = "congrats";
		s.Play(0.5f);
		s.Show("halo destroyed, congrats");
	}
}
