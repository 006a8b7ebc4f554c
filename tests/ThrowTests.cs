/*
 * Checks throwing, the stones it spawns, the guards that react to a landing, and the timestamp
 * script, by stepping frames and sending clicks and contact messages. Stones come from the Stone
 * prefab in the Scene base, which the frame loop skips, so only its clones run. Guard builds
 * deadly guards with patrol points on their own row. Many limits here are counted in steps: a
 * second throw is refused until 250 steps pass, and the timestamp test implies 0.02 s a step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ThrowTests : Scene
{
	/// <summary>
	/// Each name carries the coordinates so that guards stay distinct. The tag is replaced by
	/// "deadly", and one patrol point is made at each given x on the guard's row.
	/// </summary>
	static enemyBehaviour Guard(float x, float y, float speed, params float[] patrol)
	{
		GameObject guard = Make("Guard" + x + y, x, y, typeof(BoxCollider2D), typeof(AudioSource), typeof(enemyBehaviour));
		guard.tag = "deadly";
		enemyBehaviour behaviour = guard.GetComponent<enemyBehaviour>();
		behaviour.auso = guard.GetComponent<AudioSource>();
		behaviour.speed = speed;
		behaviour.patrolPoints = patrol.Select(px => Make("Point", px, y).transform).ToArray();
		return behaviour;
	}

	[Fact]
	public void ClickThrowsTowardTheCursorOncePerFireRate()
	{
		GameObject player = Player(typeof(Player), typeof(projectileShoot));
		projectileShoot thrower = player.GetComponent<projectileShoot>();
		thrower.projectile = Stone();
		thrower.shootForce = 10;
		// A click at screen point (680, 300) throws one clone from (1, 0), with force (3.6, 0), on
		// the "projectile" layer.
		Host.Click(new Vector3(680, 300));
		Host.Step();
		projectileBehaviour ball = Assert.Single(All<projectileBehaviour>());
		Assert.Equal(("Stone(Clone)", 1f, 0f), (ball.name, ball.transform.position.x, ball.transform.position.y));
		Assert.Equal(3.6f, ball.force.x, 4);
		Assert.Equal(0f, ball.force.y);
		Assert.Equal(LayerMask.NameToLayer("projectile"), ball.gameObject.layer);
		// A second click within the next 249 steps throws nothing.
		Host.Click(new Vector3(680, 300));
		Host.Step(249);
		Assert.Single(All<projectileBehaviour>());

		// Once Q has taken the player into the vents, the next throw goes to the "projectile2"
		// layer.
		Host.Press(KeyCode.Q);
		player.SendMessage("OnTriggerStay2D", Box("entervents"));
		Host.Step();
		Host.Click(new Vector3(680, 300));
		Host.Step();
		Assert.Equal(LayerMask.NameToLayer("projectile2"), All<projectileBehaviour>().Last().gameObject.layer);

		// A prefab without projectileBehaviour is refused, and the message is read from console
		// output. No SpriteRenderer is found, because the registered prefab is not counted and no
		// clone was made.
		GameObject wrong = Make("Wrong", 0, 0, typeof(SpriteRenderer));
		Host.Prefab(wrong);
		thrower.projectile = wrong;
		// These 250 steps clear the cooldown from the last throw, so the refusal comes from the
		// prefab check.
		Host.Step(250);
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		Host.Click(new Vector3(680, 300));
		Host.Step();
		Assert.Contains("Not Right Prefab", log.ToString());
		Assert.Empty(All<SpriteRenderer>());
	}

	[Fact]
	public void InventoryClickSpawnsAtTheOffsetOncePerFireRate()
	{
		// inventoryArray is static, so slot 0 is set to two items before the object is made.
		BasicInventory.inventoryArray[0] = 2;
		BasicInventory inventory = Make("Player", 2, 0, typeof(BasicInventory)).GetComponent<BasicInventory>();
		inventory.projectile = Stone();
		inventory.offset = new Vector3(0, 1);
		Host.Step();
		Host.Click(default);
		Host.Step();
		// The clone appears at the object's (2, 0) plus the offset (0, 1).
		projectileBehaviour ball = Assert.Single(All<projectileBehaviour>());
		Assert.Equal((2f, 1f), (ball.transform.position.x, ball.transform.position.y));
		Assert.True(inventory.projectileShootCooldown);
		// A click during the cooldown is dropped, not kept for later: after 250 steps there is
		// still one ball, and only a fresh click throws the second.
		Host.Click(default);
		Host.Step(250);
		Assert.Single(All<projectileBehaviour>());
		Host.Click(default);
		Host.Step();
		Assert.Equal(2, All<projectileBehaviour>().Length);
		// Each throw takes one item from slot 0; with none left a click throws nothing.
		Host.Step(250);
		Host.Click(default);
		Host.Step();
		Assert.Equal((2, 0), (All<projectileBehaviour>().Length, BasicInventory.inventoryArray[0]));
	}

	[Fact]
	public void LandingAlertsGuardsInReachAndLeavesASplash()
	{
		GameObject prefab = Stone();
		prefab.GetComponent<projectileBehaviour>().force = new Vector2(2, 1);
		// The near guard is in reach at x 4, the hidden guard at x -6 lies behind the Wall at x
		// -3, and the far guard is 12 above. Speed 0 keeps all three in place.
		enemyBehaviour near = Guard(4, 0, 0, 4, 5), hidden = Guard(-6, 0, 0, -6, -5), far = Guard(0, 12, 0, 0, 1);
		Box("Wall", -3, 0);
		// The clone at y -60 is gone after one step. The clone at the origin starts with the
		// prefab's force (2, 1) as its velocity and makes no splash yet.
		GameObject fallen = Object.Instantiate(prefab, new Vector3(0, -60), Quaternion.identity);
		GameObject stone = Object.Instantiate(prefab, new Vector3(0, 0), Quaternion.identity);
		Host.Step();
		Assert.False(fallen);
		Assert.Equal((2f, 1f), (stone.GetComponent<Rigidbody2D>().velocity.x, stone.GetComponent<Rigidbody2D>().velocity.y));
		Assert.Empty(All<splashAudioDestroy>());

		// Landing on Ground disables the stone's collider and alerts only the near guard, which
		// plays its sound and targets the landing x of 0.
		stone.SendMessage("OnCollisionEnter2D", new Collision2D(Box("Ground", 0, -1).gameObject));
		Assert.False(stone.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal((true, true, 0f), (near.SpottedProjectile, near.auso.isPlaying, near.target.x));
		Assert.Equal((false, false), (hidden.SpottedProjectile, far.SpottedProjectile));
		// The splash is a separate object that plays the prefab's clip.
		AudioSource splash = Assert.Single(All<splashAudioDestroy>()).GetComponent<AudioSource>();
		Assert.Equal(("projectileSplash", true), (splash.name, splash.isPlaying));
		Assert.Same(prefab.GetComponent<projectileBehaviour>().sfx, splash.clip);
		// The next step destroys the stone. The splash survives 24 steps and is gone on the 25th,
		// which is the clip's 0.5 s at 0.02 s a step.
		Host.Step();
		Assert.False(stone);
		Host.Step(23);
		Assert.True(splash);
		Host.Step();
		Assert.False(splash);
	}

	[Fact]
	public void GuardPatrolsAndSearchesWhereTheNoiseWas()
	{
		// With speed 5 and points at x 0 to 3, the guard walks to the end and back: 1, 2, 3, 2, 1,
		// 0, 1. On every step between points, the sign of its facing matches its direction of
		// travel.
		enemyBehaviour guard = Guard(0, 0, 5, 0, 1, 2, 3);
		var visited = new System.Collections.Generic.List<int>();
		while (visited.Count < 7)
		{
			(int point, float x) = (guard.patrolPoint, guard.transform.position.x);
			Host.Step();
			if (guard.patrolPoint != point)
				visited.Add(guard.patrolPoint);
			else
				Assert.Equal(System.Math.Sign(guard.transform.position.x - x), System.Math.Sign(guard.transform.localScale.x));
		}
		Assert.Equal(new[] { 1, 2, 3, 2, 1, 0, 1 }, visited);

		// A noise 2 to the left sets SpottedProjectile. Within 16 steps the guard is searching at
		// 0.3 to 0.5 from the target.
		guard.target = new Vector3(guard.transform.position.x - 2, 0);
		guard.SpottedProjectile = true;
		Host.Step(16);
		Assert.True(guard.search);
		Assert.InRange(Vector3.Distance(guard.transform.position, guard.target), 0.3f, 0.5f);
		var facings = new System.Collections.Generic.HashSet<float>();
		// While searching, the guard turns both ways with scale -0.6 and 0.6. It is still
		// searching 211 steps in and has dropped both flags by step 221.
		for (int i = 0; i < 195; i++)
		{
			Host.Step();
			facings.Add(guard.transform.localScale.x);
		}
		Assert.Equal(new[] { -0.6f, 0.6f }, facings.OrderBy(f => f));
		Assert.True(guard.search);
		Host.Step(10);
		Assert.False(guard.SpottedProjectile || guard.search);

		// A guard with a single patrol point stays there.
		enemyBehaviour lone = Guard(5, 5, 5, 6);
		// Starting at x 5 with its only point at 6, the guard reaches x 6 and patrolPoint stays 0.
		Host.Step(20);
		Assert.Equal((0, 6f), (lone.patrolPoint, lone.transform.position.x));
	}

	[Fact]
	public void TimeStampIsFiveSecondsAfterTheFirstFrame()
	{
		// The stamp is made after ten steps, so its first frame is at 0.2 s and it reads 5.2.
		Host.Step(10);
		timeStamp stamp = Make("Stamp", 0, 0, typeof(timeStamp)).GetComponent<timeStamp>();
		Host.Step();
		Assert.Equal(5.2f, stamp.timeStamps, 4);
	}
}
