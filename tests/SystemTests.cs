/*
 * Tests engine-wide behaviours: forced relocalisation on the L key, pausing under the Steam
 * overlay, a gamepad probe, a song kept across a level load, level loading, timed activation and
 * two sprite animations. Each test steps the engine, presses input, posts a Steam callback or
 * loads a level, then reads back text, time scale, audio, and object or component state.
 */
using System.Collections.Generic;
using I2.Loc;
using Steamworks;
using UnityEngine;
using Xunit;

public class SystemTests : Scene {

	[Fact]
	public void PressingLLocalisesTheTextAgainForced()
	{
		// The term maps language names to text.
		LocalizationManager.Terms["title"] = new Dictionary<string, string> { { "English", "Bus" }, { "French", "Autobus" } };
		LocalizationManager.CurrentLanguage = "English";
		TextMesh text = Add<TextMesh>();
		text.gameObject.AddComponent<Localize>().Term = "title";
		text.gameObject.AddComponent<RealTimeLocalize>();
		Press("L");
		Assert.Equal("Bus", text.text);
		// Pressing L must write the text again even when the language has not changed.
		text.text = "stale";
		Press("L");
		Assert.Equal("Bus", text.text);
		LocalizationManager.CurrentLanguage = "French";
		Press("L");
		Assert.Equal("Autobus", text.text);
	}

	[Fact]
	public void SteamOverlayPausesOnlyWithSteamUpAndRestoresTheScale()
	{
		// Without a SteamManager the overlay must leave the time scale alone.
		Add<SteamPause>();
		Engine.Run(1);
		Overlay(1);
		Assert.Equal(1, Time.timeScale);

		Add<SteamManager>();
		SteamPause pause = Add<SteamPause>();
		Engine.Run(1);
		Time.timeScale = .5f;
		Overlay(1);
		Assert.Equal(0, Time.timeScale);
		Overlay(0);
		Assert.Equal(.5f, Time.timeScale);
		// The pause must survive a level load.
		Application.LoadLevel("world1");
		Engine.Run(1);
		Assert.True(pause != null);
	}

	/// <summary>
	/// m_bActive 1 opens the overlay and 0 closes it.
	/// </summary>
	static void Overlay(byte active)
	{
		Callback<GameOverlayActivated_t>.Post(new GameOverlayActivated_t { m_bActive = active });
	}

	[Fact]
	public void GamepadProbeRunsAtStart()
	{
		Add<TestDLL2>();
		Engine.Run(1);
		Assert.False(TestDLL.Test());
	}

	[Fact]
	public void SongPlaysUnlessPlayingAndGoesOnAcrossALevelLoad()
	{
		bussounds sounds = Sounds("theme");
		playsong song = Add<playsong>();
		song.songname = "theme";
		song.volume = .5f;
		Engine.Run(1);
		// The song object removes itself after starting the song.
		Assert.True(song == null);
		Application.LoadLevel("world1");
		Engine.Run(1);
		Assert.True(sounds != null);
		// The theme is already playing, so this one must not restart it: one play, still at volume
		// 0.5.
		Add<playsong>().songname = "theme";
		Engine.Run(1);
		Assert.True(sounds.isSongPlaying("theme"));
		Assert.Equal(.5f, sounds.audio.volume);
		Assert.Equal(new[] { "theme" }, AudioSource.played);
	}

	[Fact]
	public void TempLoadoLoadsTheBuilding()
	{
		tempLoado loader = Add<tempLoado>();
		Engine.Run(1);
		Assert.Equal("climb_the_building", Application.loadedLevelName);
		Assert.True(loader == null);
	}

	[Fact]
	public void WaitAndActivateSwapsAfterItsGameTime()
	{
		waitAndActivate wait = Add<waitAndActivate>();
		wait.go = Obj("next", false);
		wait.time = 1;
		Time.timeScale = .5f;
		// At half speed one second of game time is 100 frames, which is not yet enough; two more
		// frames pass it.
		Engine.Run(100);
		Assert.False(wait.go.activeInHierarchy);
		Engine.Run(2);
		Assert.True(wait.go.activeInHierarchy);
		Assert.False(wait.gameObject.activeInHierarchy);
	}

	[Fact]
	public void SharkSwapsSpriteAndButtonEveryHalfSecond()
	{
		Sprite first = new Sprite(), other = new Sprite();
		SpriteRenderer sprite = Add<SpriteRenderer>();
		sprite.sprite = first;
		SharkAnim shark = sprite.gameObject.AddComponent<SharkAnim>();
		shark.other = other;
		shark.button = Obj("button");
		// 25 frames make exactly half a second, which is not yet a swap; the 26th frame swaps, and
		// 25 more swap back.
		Engine.Run(25);
		Assert.False(shark.button.activeInHierarchy);
		Engine.Run(1);
		Assert.Same(other, sprite.sprite);
		Assert.True(shark.button.activeInHierarchy);
		Engine.Run(25);
		Assert.Same(first, sprite.sprite);
		Assert.False(shark.button.activeInHierarchy);
	}

	[Fact]
	public void TitleColourEasesBetweenColoursWithOneChannelFull()
	{
		SpriteRenderer sprite = Add<SpriteRenderer>();
		sprite.gameObject.AddComponent<titlecolors>();
		// The colour after one frame, which must differ 200 frames later.
		Engine.Run(1);
		Color first = sprite.color;
		Engine.Run(200);
		// Channels 1, m and 1-m, and the blends between two such colours, add up to 2.
		Assert.Equal(2, sprite.color.r + sprite.color.g + sprite.color.b, 4);
		Assert.NotEqual(first, sprite.color);
	}
}
