/*
 * Checks the level scripts one at a time, with contacts sent by SendMessage because no physics
 * runs. The checkpoint moves the spawn point and the respawn zone uses it, the checkpoint sound
 * plays and then goes, the flag swaps sprites, and the spike returns to its start.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void CheckpointMovesTheSpawnAndRespawnUsesIt()
	{
		Transform spawn = new GameObject("SpawnPoint").transform;
		GameObject checkpoint = Make("Checkpoint", 5, 2, typeof(BoxCollider2D), typeof(AudioSource), typeof(Checkoint));
		checkpoint.GetComponent<Checkoint>().SpawnPoint = spawn;
		Collider2D player = Box("Player"), rock = Box("Rock");
		// Only the player should count. The rock leaves the spawn point at the origin and the
		// sound silent.
		checkpoint.SendMessage("OnTriggerEnter2D", rock);
		Assert.Equal((0f, false), (spawn.position.x, checkpoint.GetComponent<AudioSource>().isPlaying));
		checkpoint.SendMessage("OnTriggerEnter2D", player);
		// The player's entry moves the spawn point to the checkpoint's (5, 2) and plays its sound.
		Assert.Equal((5f, 2f, true), (spawn.position.x, spawn.position.y, checkpoint.GetComponent<AudioSource>().isPlaying));

		Respawn zone = Make("Respawn", 0, -20, typeof(Respawn)).GetComponent<Respawn>();
		zone.SpawnPoint = spawn;
		zone.player = player.gameObject;
		player.transform.position = new Vector3(9, -20);
		// A rock hitting the zone must not move the player, who stays at x 9.
		zone.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(rock.gameObject));
		Assert.Equal(9f, player.transform.position.x);
		zone.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
		Assert.Equal((5f, 2f), (player.transform.position.x, player.transform.position.y));
	}

	[Fact]
	public void CheckpointSoundPlaysOnEnterAndGoesOnExit()
	{
		GameObject sound = Make("Sound", 0, 0, typeof(AudioSource), typeof(Checkpointaudio));
		sound.SendMessage("OnTriggerEnter2D", Box("Player"));
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		sound.SendMessage("OnTriggerExit2D", Box("Player"));
		Host.Step();
		// Destroy only takes effect at the end of a frame, hence the Step. After it, the destroyed
		// object tests false.
		Assert.False(sound);
	}

	[Fact]
	public void FlagShowsSprite1UntilThePlayerTouchesIt()
	{
		Sprite first = new Sprite(), second = new Sprite(), preset = new Sprite();
		GameObject flag = Make("Flag", 0, 0, typeof(SpriteRenderer), typeof(Chechkpointflag));
		GameObject other = Make("Flag", 0, 0, typeof(SpriteRenderer), typeof(Chechkpointflag));
		flag.GetComponent<Chechkpointflag>().sprite1 = first;
		flag.GetComponent<Chechkpointflag>().sprite2 = second;
		other.GetComponent<SpriteRenderer>().sprite = preset;
		// This frame runs Start. The flag with sprite1 set shows it, and the other flag, whose
		// sprite1 was never set, keeps the sprite it already had.
		Host.Step();
		Assert.Same(first, flag.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(preset, other.GetComponent<SpriteRenderer>().sprite);
		flag.SendMessage("OnCollisionEnter2D", new Collision2D(Box("Rock").gameObject));
		Assert.Same(first, flag.GetComponent<SpriteRenderer>().sprite);
		flag.SendMessage("OnCollisionEnter2D", new Collision2D(Box("Player").gameObject));
		Assert.Same(second, flag.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void SpikeGoesBackEveryTwoSecondsAndOnDieOrGround()
	{
		GameObject spike = Make("Spike", 0, 5, typeof(Spikes));
		Host.Step();
		spike.transform.position = new Vector3(0, 1);
		// Frames 2 to 100 run while the clock reads 0.02 to 1.98 s. In frame 101 it reads 2.00 s,
		// and the spike is back at its start height of 5.
		Host.Step(99);
		Assert.Equal(1f, spike.transform.position.y);
		Host.Step();
		Assert.Equal(5f, spike.transform.position.y);

		spike.transform.position = new Vector3(0, 1);
		// Die is called directly, without a frame in between, and must put the spike back at once.
		// Hitting the ground must do the same.
		spike.GetComponent<Spikes>().Die();
		Assert.Equal(5f, spike.transform.position.y);
		spike.transform.position = new Vector3(0, 1);
		spike.SendMessage("OnCollisionEnter2D", new Collision2D(Box("Ground").gameObject));
		Assert.Equal(5f, spike.transform.position.y);
	}
}
