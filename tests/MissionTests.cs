using UnityEngine;
using Xunit;

public class MissionTests : Scene {

	[Fact]
	public void BoxGrowsThenShowsItsInfoAndShrinksWhenClosing()
	{
		boxtransition box = Add<boxtransition>();
		box.transform.localScale = new Vector3(1, 0, 1);
		box.boxinfo = Obj("info", false);
		Engine.Run(39);
		Assert.False(box.boxinfo.activeInHierarchy);
		Engine.Run(3);
		Assert.True(box.boxinfo.activeInHierarchy);
		float open = box.transform.localScale.y;
		box.closing = true;
		Engine.Run(1);
		Assert.Equal(open - .025f, box.transform.localScale.y, 4);
	}

	[Fact]
	public void ShownTextSkipsTheBoxAndTheTyping()
	{
		boxtransition box = Add<boxtransition>();
		box.boxinfo = Obj("info", false);
		textbox text = Box("Go!");
		ProgressController.ShowedTextLast = true;
		Engine.Run(1);
		Assert.True(box.boxinfo.activeInHierarchy);
		Assert.False(box.gameObject.activeInHierarchy);
		Assert.True(text.b.enabled);
		Assert.False(text.gameObject.activeInHierarchy);
	}

	[Fact]
	public void MissionTextTypesACharacterEveryFourthStepThenHandsOver()
	{
		Sounds("talk5", "talk6", "talk7", "talk8");
		textbox box = Box("Go!");
		TextMesh text = box.GetComponent<TextMesh>();
		Engine.Run(3);
		Assert.Equal("", text.text);
		Engine.Run(1);
		Assert.Equal("G", text.text);
		Assert.Matches("^talk[5-8]$", Assert.Single(AudioSource.played));
		Engine.Run(8);
		Assert.Equal("Go!", text.text);
		Assert.False(box.enabled);
		Engine.Run(5);
		Assert.True(box.enabled);
		Assert.False(box.GetComponent<missiontext>().enabled);
	}

	[Fact]
	public void JumpShowsTheWholeTextAndFire1GoesBackToTheWorld()
	{
		ProgressController.LastWorld = 2;
		textbox box = Box("A long mission text");
		Press("Jump");
		Assert.Equal("A long mission text", box.GetComponent<TextMesh>().text);
		Input.Hold("Fire1");
		Engine.Run(1);
		Assert.Equal("world2", Application.loadedLevelName);
	}

	[Fact]
	public void TextboxJumpStartsThePlayOrOpensTheResults()
	{
		ProgressController.LastWorld = 3;
		textbox box = Box("Go!");
		box.enabled = true;
		Press("Jump");
		Assert.True(ProgressController.ShowedTextLast);
		Assert.False(box.c2.enabled);
		Assert.True(box.b.enabled);
		Assert.False(box.gameObject.activeInHierarchy);

		ProgressController.ShowedTextLast = false;
		textbox end = Box("Won!", true);
		end.enabled = true;
		Press("Jump");
		Assert.Equal("world3", MissionResults.loadNext);
		Assert.Equal("MissionResults", Application.loadedLevelName);

		textbox back = Box("Go!");
		back.GetComponent<missiontext>().enabled = false;
		back.enabled = true;
		Input.Hold("Fire1");
		Engine.Run(1);
		Assert.Equal("world3", Application.loadedLevelName);
	}

	[Fact]
	public void BanditsComeOnceTheCameraHasATargetAndFallFree()
	{
		cam camera = MainCamera();
		fare money = Fare();
		spawnBandits spawner = Spawner(Win(Obj("end", false)));
		Engine.Run(10);
		Assert.Empty(Found("bandit"));
		camera.target = camera.transform;
		Engine.Run(1);
		GameObject first = Assert.Single(Found("bandit"));
		Assert.Equal(9, money.Amount);
		Engine.Run(20);
		Assert.Equal(RigidbodyConstraints.None, first.rigidbody.constraints);
		Engine.Run(2000);
		Assert.Equal(9, Found("bandit").Length);
		for (int i = 0; i < 8; i++)
			spawner.BusDied();
		Assert.False(spawner.wui.enabled);
		spawner.BusDied();
		Assert.True(spawner.wui.enabled);
		Assert.Equal(0, money.Amount);
	}

	[Fact]
	public void BanditWaitShrinksByPointThreeSeconds()
	{
		cam camera = MainCamera();
		Fare();
		Spawner(null);
		camera.target = camera.transform;
		Engine.Run(250);
		Assert.Single(Found("bandit"));
		Engine.Run(1);
		Assert.Equal(2, Found("bandit").Length);
		Engine.Run(234);
		Assert.Equal(2, Found("bandit").Length);
		Engine.Run(1);
		Assert.Equal(3, Found("bandit").Length);
	}

	[Fact]
	public void MissionPlaysFromItsTextToTheNextWorld()
	{
		ProgressController.LastWorld = 4;
		Sounds("talk5", "talk6", "talk7", "talk8");
		fare money = Fare();
		textbox intro = Box("Go!");
		winui win = Win(Box("Won!", true).gameObject);
		win.endBox.SetActive(false);
		spawnBandits spawner = Spawner(win);
		Press("Jump");
		Engine.Run(10);
		Press("Jump");
		Engine.Run(1);
		GameObject bus = intro.b.bus;
		Assert.True(bus.activeInHierarchy);
		Assert.Same(bus.transform, Camera.main.GetComponent<cam>().target);
		Engine.Run(2000);
		Assert.Equal("9", money.GetComponent<TextMesh>().text);
		for (int i = 0; i < 9; i++)
			spawner.BusDied();
		Engine.Run(1);
		Assert.True(win.endBox.activeInHierarchy);
		Press("Jump");
		Engine.Run(10);
		Press("Jump");
		Assert.Equal("MissionResults", Application.loadedLevelName);
		Add<MissionResults>();
		Press("Jump");
		Assert.Equal("world4", Application.loadedLevelName);
	}
}
