/*
 * Drives the player scripts with held and pressed keys, frame steps and physics messages sent by
 * hand, then checks position, facing, layer, camera mask, stamina, level reloads and respawn. Each
 * test builds its scene through the Scene base: Player adds the camera and a player body, Box adds
 * named colliders, and Host holds keys and advances frames. Contacts come from SendMessage calls
 * rather than from overlaps, so a test sends a stay message again before the steps that need it.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void WalkingAndClimbingDown()
	{
		Transform player = Player(typeof(Player)).transform;
		// Five steps with D move x to 1, which is 0.2 a step, and face right. Two steps with A
		// then bring x back to 0.6 and flip the scale to -1.
		Host.Hold(KeyCode.D);
		Host.Step(5);
		Assert.Equal(1f, player.position.x, 4);
		Assert.Equal(1f, player.localScale.x);
		Host.Hold(KeyCode.D, false);
		Host.Hold(KeyCode.A);
		Host.Step(2);
		Assert.Equal(0.6f, player.position.x, 4);
		Assert.Equal(-1f, player.localScale.x);
		Host.Hold(KeyCode.A, false);
		// Without a wall contact, the W and S steps leave y at 0.2. Once a "wall" stay message
		// arrives, one S step lowers y by 0.2 to 0.
		Host.Hold(KeyCode.W);
		Host.Step();
		Host.Hold(KeyCode.W, false);
		Host.Hold(KeyCode.S);
		Host.Step();
		Assert.Equal(0.2f, player.position.y, 4);
		player.gameObject.SendMessage("OnTriggerStay2D", Box("wall"));
		Host.Step();
		Assert.Equal(0f, player.position.y, 4);
	}

	/// <summary>
	/// Both player scripts are held to the same vent rules; only the name of the vent layer differs
	/// between them.
	/// </summary>
	[Theory]
	[InlineData(typeof(Player), "Ventilation")]
	[InlineData(typeof(PlayerScript), "PlayerVent")]
	public void QInsideVentsSwitchesLayerAndCamera(Type script, string ventLayer)
	{
		GameObject player = Player(script);
		Collider2D enter = Box("entervents"), exit = Box("exitvents");
		// Standing in "entervents" without Q changes nothing: the layer stays "Player 1" and the
		// mask stays -257.
		player.SendMessage("OnTriggerStay2D", enter);
		Host.Step();
		Assert.Equal((LayerMask.NameToLayer("Player 1"), -257), (player.layer, Camera.main.cullingMask));
		// The stay message is sent again after Q, because the switch happens on that contact: the
		// player moves to the vent layer and the mask becomes -2.
		Host.Press(KeyCode.Q);
		player.SendMessage("OnTriggerStay2D", enter);
		Host.Step();
		Assert.Equal((LayerMask.NameToLayer(ventLayer), -2), (player.layer, Camera.main.cullingMask));
		// Q on "exitvents" restores the first mask and puts the player on layer 9.
		Host.Press(KeyCode.Q);
		player.SendMessage("OnTriggerStay2D", exit);
		Host.Step();
		Assert.Equal((9, -257), (player.layer, Camera.main.cullingMask));
	}

	/// <summary>
	/// The first case dies by colliding with a "dead" object. The PlayerScript cases die on an
	/// object named "deadly", through either trigger entry or collision entry.
	/// </summary>
	[Theory]
	[InlineData(typeof(Player), "dead", false)]
	[InlineData(typeof(PlayerScript), "deadly", true)]
	[InlineData(typeof(PlayerScript), "deadly", false)]
	public void DeathReloadsTheLevel(Type script, string killer, bool trigger)
	{
		// Level 3 is loaded first so that the reload can be told apart from the starting scene 0.
		// The loads list records each load through the Scene base.
		Application.LoadLevel(3);
		GameObject player = Player(script);
		Host.Step();
		Collider2D hit = Box(killer);
		player.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? hit : new Collision2D(hit.gameObject));
		// After 110 steps, loads holds the explicit load and the reload of level 3. The player
		// object is destroyed, which Unity's bool conversion reports as false.
		Host.Step(110);
		Assert.Equal(new[] { 3, 3 }, loads);
		Assert.False(player);
	}

	[Fact]
	public void ClimbingSpendsStamina()
	{
		GameObject player = Player(typeof(PlayerScript));
		PlayerScript climber = player.GetComponent<PlayerScript>();
		Collider2D wall = Box("wall");
		Host.Step();
		// Holding S while the wall contact lasts climbs down 0.2 a step, so five steps end at y -1
		// with stamina at 99.8.
		player.SendMessage("OnTriggerStay2D", wall);
		Host.Hold(KeyCode.S);
		Host.Step(5);
		Assert.Equal(-1f, player.transform.position.y, 3);
		Assert.Equal(99.8f, climber.curStamina, 3);
		// After the trigger exit, five more steps with S still held change neither the position
		// nor the stamina.
		player.SendMessage("OnTriggerExit2D", wall);
		Host.Step(5);
		Assert.Equal(-1f, player.transform.position.y, 3);
		Assert.Equal(99.8f, climber.curStamina, 3);

		// Q on a contact with the object named "Wall" climbs; any other contact stops it.
		Host.Press(KeyCode.Q);
		player.SendMessage("OnCollisionStay2D", new Collision2D(new GameObject("Wall")));
		Assert.True(climber.climbing);
		Host.Step();
		player.SendMessage("OnCollisionStay2D", new Collision2D(new GameObject("Wall")));
		Assert.False(climber.climbing);
	}

	[Fact]
	public void StaminaDrainsOnTheWallAndComesBack()
	{
		GameObject player = Player(typeof(Stamina));
		Stamina stamina = player.GetComponent<Stamina>();
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// WallScript turns the wall's box into a trigger on the first step. The wall's own enter
		// message then sets gravity 0 and drag 5 on the player body.
		GameObject wall = Make("wall", 0, 0, typeof(BoxCollider2D), typeof(WallScript));
		Collider2D wallBox = wall.GetComponent<Collider2D>(), playerBox = player.GetComponent<Collider2D>();
		Host.Step();
		Assert.True(wallBox.isTrigger);
		wall.SendMessage("OnTriggerEnter2D", playerBox);
		Assert.Equal((0f, 5f), (body.gravityScale, body.drag));
		// Fifty steps on the wall leave stamina at 8, and the single texture drawn is 160 wide.
		for (int i = 0; i < 50; i++)
		{
			player.SendMessage("OnTriggerStay2D", wallBox);
			Host.Step();
		}
		Assert.Equal(8f, stamina.curStamina, 3);
		Assert.Equal(160f, Assert.Single(Host.textures).rect.width, 2);
		// Another 210 steps drain stamina to 0, and at that point the body's gravity scale becomes
		// 5.
		for (int i = 0; i < 210; i++)
		{
			player.SendMessage("OnTriggerStay2D", wallBox);
			Host.Step();
		}
		Assert.Equal((0f, 5f), (stamina.curStamina, body.gravityScale));

		// Exit messages go to both the wall and the player. Afterwards the body is back to gravity
		// 1 and drag 0.
		wall.SendMessage("OnTriggerExit2D", playerBox);
		player.SendMessage("OnTriggerExit2D", wallBox);
		Assert.Equal((1f, 0f), (body.gravityScale, body.drag));
		// Stamina comes back at 0.1 a step, reaching 5 after 50 steps. The next 100 steps would
		// bring it to 15, but it stops at 10.
		Host.Step(50);
		Assert.Equal(5f, stamina.curStamina, 3);
		Host.Step(100);
		Assert.Equal(10f, stamina.curStamina);
	}

	[Fact]
	public void ControllerRunsJumpsFromGroundAndRespawns()
	{
		GameObject player = Player(typeof(Player), typeof(projectileShoot), typeof(playerController));
		playerController controller = player.GetComponent<playerController>();
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// The ground mask 1 << 0 selects layer 0, where new objects are created. The grounder
		// starts at y 5, away from the Ground box at y -1.
		Box("Ground", 0, -1);
		controller.grounder = new GameObject("grounder").transform;
		controller.grounder.position = new Vector3(0, 5);
		controller.radiuss = 0.2f;
		controller.ground = 1 << 0;
		controller.jumpVector = new Vector2(0, 500);

		Host.Hold(KeyCode.D);
		Host.Step();
		// Each step with D or A sets the x velocity to 0.7 or -0.7 and the facing to 1 or -1.
		Assert.Equal((0.7f, 1f), (body.velocity.x, player.transform.localScale.x));
		Host.Hold(KeyCode.D, false);
		Host.Hold(KeyCode.A);
		Host.Step();
		Assert.Equal((-0.7f, -1f), (body.velocity.x, player.transform.localScale.x));
		Host.Hold(KeyCode.A, false);
		// With the grounder far from the ground, W leaves the body still. Once the grounder is
		// moved to y -0.4, the ground check passes and W sets the y velocity to 10.
		Host.Press(KeyCode.W);
		Host.Step();
		Assert.Equal((0f, 0f), (body.velocity.x, body.velocity.y));
		controller.grounder.position = new Vector3(0, -0.4f);
		Host.Press(KeyCode.W);
		Host.Step();
		Assert.Equal(10f, body.velocity.y, 4);

		// A collision with a "deadly" object puts the player back at y 0, with no step in between.
		player.SendMessage("OnCollisionEnter2D", new Collision2D(Box("deadly").gameObject));
		Assert.Equal(0f, player.transform.position.y);
	}
}
