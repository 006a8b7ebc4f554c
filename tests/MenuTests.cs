/*
 * Checks the menus and scene changes: each title screen, the menu and quit buttons, AutoFade's
 * timing and clean-up, the level exit and the pause menu. Scene changes are read from the indices
 * the tests find in loads and from Application.loadedLevel. Each Host.Step advances the clock by
 * 0.02 s.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Theory]
	[InlineData(typeof(Mainmenu), 0)]
	[InlineData(typeof(NewScene2), 1)]
	[InlineData(typeof(NewScene3), 2)]
	[InlineData(typeof(NewScene4), 3)]
	[InlineData(typeof(NewScene5), 4)]
	[InlineData(typeof(NewScene6), 5)]
	[InlineData(typeof(NewScene7), 0)]
	public void HoldingReturnFadesIntoTheNamedScene(Type screen, int scene)
	{
		Make("Title", 0, 0, screen);
		Host.Hold(KeyCode.Return);
		// Holding Return for 90 frames (1.8 s) must still load nothing. After 110 frames (2.2 s)
		// exactly one load of the screen's scene must have happened, even though Return was held
		// the whole time.
		Host.Step(90);
		Assert.Empty(loads);
		Host.Step(20);
		Assert.Equal(new[] { scene }, loads);
	}

	[Fact]
	public void MenuButtonFadesIntoTheScene()
	{
		Make("Menu", 0, 0, typeof(ChangeTheScene)).GetComponent<ChangeTheScene>().ChangeToScene("Envy");
		Host.Step(110);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void QuitButtonQuits()
	{
		Make("Menu", 0, 0, typeof(QuitTheGame)).GetComponent<QuitTheGame>().ChangeTheScene("Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void FadeOutLoadFadeInThenGone()
	{
		AutoFade.LoadLevel("Pride", 1, 1, Color.black);
		// This second call finds the first fader still alive and is ignored, so only Pride, index
		// 4, is ever loaded.
		AutoFade.LoadLevel("Envy", 1, 1, Color.black);
		Host.Step(25);
		Assert.Single(All<AutoFade>());
		(Rect rect, Color tint) = Assert.Single(Host.textures);
		Assert.Equal((1000f, 600f, 0f), (rect.width, rect.height, tint.r));
		// The first call already steps alpha to 0.02, and each of 25 frames adds 0.02 more. That
		// gives about 0.52.
		Assert.InRange(tint.a, 0.4f, 0.6f);
		Host.Step(40);
		Assert.Equal(new[] { 4 }, loads);
		// About 15 frames into the fade-in, alpha is near 0.7.
		Assert.InRange(Assert.Single(Host.textures).color.a, 0.6f, 0.9f);
		Host.Step(40);
		Assert.Empty(All<AutoFade>());
		Assert.Empty(Host.textures);
		Assert.Equal(new[] { 4 }, loads);

		// A scene missing from the build list loads nothing. The fade still runs its 0.1 s out and
		// 0.1 s in, then removes itself.
		AutoFade.LoadLevel("Nowhere", 0.1f, 0.1f, Color.black);
		Host.Step(20);
		Assert.Equal(new[] { 4 }, loads);
		Assert.Empty(All<AutoFade>());
	}

	[Fact]
	public void LevelExitLoadsTheNextScene()
	{
		Application.LoadLevel(2);
		Make("Exit", 0, 0, typeof(LoadLevels)).SendMessage("OnCollisionEnter2D", new Collision2D(Player()));
		Host.Step(110);
		// The exit loads the scene after the one that is playing: 2 becomes 3.
		Assert.Equal(new[] { 2, 3 }, loads);
	}

	[Fact]
	public void PauseMenuResumesQuitsAndRestarts()
	{
		// This is build index 3, as the later restart shows.
		Application.LoadLevel("level 6");
		Make("Pause", 0, 0, typeof(PauseScreen));
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Paused", "Resume", "Restart game", "Restart level", "Quit" }, Host.drawn);
		Host.ClickButton("Resume");
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Host.Step();
		Assert.Empty(Host.drawn);

		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.Press(KeyCode.Escape);
		// Escape while paused unpauses again.
		Host.Step();
		Assert.Equal(1, Time.timeScale);

		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.ClickButton("Quit");
		Host.Step();
		Assert.True(Host.quit);
		Assert.Equal(1, Time.timeScale);

		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.ClickButton("Restart level");
		Host.Step(110);
		// The first 3 is the load at the start of the test, and the second is the restart. The
		// load also removed the pause object, so one is made again below.
		Assert.Equal(new[] { 3, 3 }, loads);
		Assert.Equal(1, Time.timeScale);

		Make("Pause", 0, 0, typeof(PauseScreen));
		Host.Press(KeyCode.Escape);
		Host.Step();
		Host.ClickButton("Restart game");
		Host.Step();
		// Restart game loads scene 0 within a single frame.
		Assert.Equal(new[] { 3, 3, 0 }, loads);
		Assert.Equal(1, Time.timeScale);
	}
}
