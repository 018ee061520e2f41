/*
 * Checks the scene's behaviour through xUnit, with one fresh Scene per test, by stepping frames,
 * sending messages through Scene's helpers and reading counters kept by the stub engine. Script
 * state lives in static fields that outlive a Scene, so the constructor resets the level, the
 * fireworks flag, the game state and the feedback. It then plays one frame, which runs Start on
 * each active script. Time.time is never reset, so values tied to the clock are compared against
 * Time.time itself.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
	Scene s = new Scene();

	public JobTests()
	{
		levelManager.currentLevel = 1;
		fireworks_script.isEmited = false;
		game.currentstate = FeedbackGUI.currentFeedback = null;
		s.Play(0.25f);
	}

	static int Emitted(GameObject g) => g.GetComponent<ParticleEmitter>().emitted;

	[Fact]
	public void CannonFiresOneBallAtATimeThatExplodesASecondLater()
	{
		// One frame with Space released fires a ball. Three more frames leave it in flight, and
		// the fourth, one second after the shot, removes it. The press inside Fire(0.75) is
		// ignored, so the count drops again only after the explosion.
		s.Fire(0.25f);
		var ball = Scene.Find("boulet");
		Assert.Equal(s.spower.pos_boulet.transform.forward * 4000, ball.rigidbody.force);
		Assert.Equal(s.spower.pos_boulet.transform.position, ball.transform.position);
		Assert.Equal(1, s.spower.tir_canon.plays);
		s.Fire(0.75f);
		Assert.Equal(4, Spower.numBoulet);
		Assert.Contains(ball, GameObject.all);
		s.Play(0.25f);
		Assert.DoesNotContain(ball, GameObject.all);
		Assert.Equal(1, s.spower.expl_boul_snd.plays);
		Assert.Equal(1, Emitted(Scene.Find("expl")));
		Assert.Equal(ball.transform.position, Scene.Find("expl").transform.position);
		s.Fire(0.25f);
		Assert.Equal(3, Spower.numBoulet);
	}

	[Fact]
	public void AfterTheLastBallTheSmokeEmitsAndSpaceDoesNothing()
	{
		// Six presses 1.25 s apart: five fire, and the sixth finds no ball left.
		for (int shot = 0; shot < 6; shot++)
			s.Fire(1.25f);
		Assert.Equal(0, Spower.numBoulet);
		Assert.Equal(5, s.spower.tir_canon.plays);
		Assert.Equal(1, s.spower.fumee.emitted);
		Assert.Equal(s.cannon.transform.position, s.spower.fumee.transform.position);
		Assert.False(s.cannon.activeInHierarchy);
	}

	[Fact]
	public void EnemyPatrolsFromLevelThreeAndTurnsBackAtEitherSideCollider()
	{
		levelManager.currentLevel = 2;
		// At level 2 the enemy stays at x = 0. At level 3 it moves 7 units per second, so one
		// second reaches 7 and half a second after the turn brings it back to 3.5.
		s.Play(1);
		Assert.Equal(0, s.enemy.transform.position.x);
		levelManager.currentLevel = 3;
		s.Play(1);
		Assert.Equal(7, s.enemy.transform.position.x);
		Scene.Hit(s.enemy, s.side);
		s.Play(0.5f);
		Assert.Equal(3.5f, s.enemy.transform.position.x);
		s.side.name = "colider_right001";
		Scene.Hit(s.enemy, s.side);
		s.Play(0.5f);
		Assert.Equal(7, s.enemy.transform.position.x);
	}

	[Theory]
	[InlineData(5, 4)]
	[InlineData(0, 0)]
	public void EnemyHittingThePlayerDropsUpToFourCoins(int coins, int dropped)
	{
		// With 5 coins, four drop and 1 remains; with 0, none drop. The second hit is ignored
		// while the enemy is named collided, which still holds at 1.75 s and has ended by 2 s.
		coin_script.nbCoinsGen = coins;
		Scene.Hit(s.enemy, s.floggy);
		Scene.Hit(s.enemy, s.floggy);
		Assert.Equal(1, s.enemyScript.coll_flog.plays);
		Assert.Equal(coins - dropped, coin_script.nbCoinsGen);
		Assert.Equal(dropped, s.enemyScript.rire_snd.plays);
		var drops = GameObject.all.FindAll(g => g.name == "perdue");
		Assert.Equal(dropped, drops.Count);
		Assert.All(drops, c =>
		{
			Assert.Equal(s.floggy.transform.position, c.transform.position);
			Assert.Equal(new Vector3(-0.2f, 1, 0) * Time.time * 10, c.rigidbody.force);
		});
		s.Play(1.75f);
		Assert.Equal("collided", s.enemy.name);
		s.Play(0.25f);
		Assert.Equal("uncollided", s.enemy.name);
		Scene.Hit(s.enemy, s.floggy);
		Assert.Equal(2, s.enemyScript.coll_flog.plays);
	}

	[Fact]
	public void CannonBallKillsTheEnemyAndFreesTheCannon()
	{
		// Killing the enemy adds four coins, 1 to 5, and removes the ball, so the cannon can fire
		// again at once.
		coin_script.nbCoinsGen = 1;
		s.Fire(0.25f);
		var ball = Scene.Find("boulet");
		Scene.Hit(s.enemy, ball);
		Assert.Equal(5, coin_script.nbCoinsGen);
		Assert.Equal("killEn", FeedbackGUI.currentFeedback);
		Assert.Equal(1, Emitted(Scene.Find("explEnemy")));
		Assert.Equal(ball.transform.position, Scene.Find("explEnemy").transform.position);
		Assert.DoesNotContain(ball, GameObject.all);
		Assert.DoesNotContain(s.enemy, GameObject.all);
		Assert.Equal(1, s.enemyScript.expl_boul_snd.plays);
		s.Fire(1);
		Assert.NotNull(Scene.Find("boulet"));
		Assert.Equal(3, Spower.numBoulet);
	}

	[Theory]
	[InlineData("enemy", true)]
	[InlineData("palet", false)]
	public void ExplosionDestroysOnlyEnemies(string tag, bool killed)
	{
		// Five frames give the first ball time to explode, so an expl object is in the scene to
		// receive the trigger.
		s.Fire(1.25f);
		s.enemy2.tag = tag;
		s.enemy2.transform.position = new Vector3(4, 0, 1);
		Scene.Find("expl").SendMessage("OnTriggerEnter", s.enemy2.GetComponent<Collider>());
		Assert.Equal(killed, !GameObject.all.Contains(s.enemy2));
		Assert.Equal(killed ? "killEn" : null, FeedbackGUI.currentFeedback);
		var explEn = Scene.Find("explEn");
		Assert.Equal(killed, explEn != null);
		if (killed)
		{
			Assert.Equal(1, Emitted(explEn));
			Assert.Equal(s.enemy2.transform.position, explEn.transform.position);
		}
	}

	[Fact]
	public void FireworksEmitOncePerRunOnCongrats()
	{
		game.currentstate = "play";
		s.Play(0.25f);
		Assert.Equal(0, Emitted(s.fireworks));
		game.currentstate = "congrats";
		s.Play(0.5f);
		Assert.Equal(1, Emitted(s.fireworks));
		// The static fired flag outlives the new Scene, so its fireworks stay silent although the
		// state is still congrats.
		var reloaded = new Scene();
		reloaded.Play(0.25f);
		Assert.Equal(0, Emitted(reloaded.fireworks));
	}

	[Fact]
	public void HaloFollowsFloggyUntilDestroyed()
	{
		Assert.Equal(new Vector3(2, 1.5f, 0), s.halo.transform.position);
		halo_script.HaloCurrentState = "destroy";
		s.Play(0.25f);
		Assert.False(s.halo.activeInHierarchy);
	}

	[Theory]
	[InlineData("palet", 1)]
	[InlineData("enemy", 0)]
	public void BounceSoundsPlayOnlyForThePalet(string tag, int plays)
	{
		s.floggy.tag = tag;
		Scene.Hit(s.obstacle, s.floggy);
		Scene.Hit(s.wall, s.floggy);
		Assert.Equal(plays, s.obstacle.GetComponent<AudioSource>().plays);
		Assert.Equal(plays, s.wall.GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void PlatformTurnsSeventyDegreesASecond()
	{
		s.Play(1);
		// The constructor's frame plus Play(1)'s four make five quarter-second frames, 1.25 s, so
		// 70 × 1.25 = 87.5 degrees.
		Assert.Equal(70 * 1.25f, s.platform.transform.eulerAngles.y);
	}
}
