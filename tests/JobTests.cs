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

	void Fire(float seconds)
	{
		Input.Release(KeyCode.Space);
		s.Play(seconds);
	}

	[Fact]
	public void CannonFiresOneBallAtATimeThatExplodesASecondLater()
	{
		Fire(0.25f);
		var ball = Scene.Find("boulet");
		Assert.Equal(s.spower.pos_boulet.transform.forward * 4000, ball.rigidbody.force);
		Assert.Equal(s.spower.pos_boulet.transform.position, ball.transform.position);
		Assert.Equal(1, s.spower.tir_canon.plays);
		Fire(0.75f);
		Assert.Equal(4, Spower.numBoulet);
		Assert.Contains(ball, GameObject.all);
		s.Play(0.25f);
		Assert.DoesNotContain(ball, GameObject.all);
		Assert.Equal(1, s.spower.expl_boul_snd.plays);
		Assert.Equal(1, Scene.Find("expl").GetComponent<ParticleEmitter>().emitted);
		Assert.Equal(ball.transform.position, Scene.Find("expl").transform.position);
		Fire(0.25f);
		Assert.Equal(3, Spower.numBoulet);
	}
}
