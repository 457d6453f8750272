/*
 * Shared base for the test classes. Its constructor resets the static engine and
 * ProgressController.ShowedTextLast, and its static helpers assemble the scene pieces the tests
 * reuse and find objects by name. Templates are made inactive so that Found counts only their
 * copies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene on a fresh engine, as a level loads, and plays it on the stand-in loop.
public abstract class Scene {
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	protected Scene()
	{
		Engine.Reset();
		ProgressController.ShowedTextLast = false;
	}

	protected static GameObject Obj(string name = "go", bool active = true)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	protected static T Add<T>(string name = "go") where T : Component, new() { return Obj(name).AddComponent<T>(); }

	/// <summary>
	/// Matches names exactly by scanning every Transform; the tests rely on inactive objects being
	/// left out.
	/// </summary>
	protected static GameObject[] Found(string name)
	{
		return Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).Where(g => g.name == name).ToArray();
	}

	/// <summary>
	/// Holds the button for exactly one frame, then releases it.
	/// </summary>
	protected static void Press(string button)
	{
		Input.Hold(button);
		Engine.Run(1);
		Input.Hold(button, false);
	}

	/// <summary>
	/// A bussounds on an object with an AudioSource; each named clip is 10 s long.
	/// </summary>
	protected static bussounds Sounds(params string[] clips)
	{
		GameObject g = Obj("sounds");
		g.AddComponent<AudioSource>();
		bussounds sounds = g.AddComponent<bussounds>();
		sounds.clips = clips.Select(c => new AudioClip(c, 10)).ToArray();
		return sounds;
	}

	/// <summary>
	/// driving adds drive, which the tests use to mark the bus.
	/// </summary>
	protected static Collider Body(Vector3 position, bool driving = false)
	{
		GameObject g = Obj("body");
		g.transform.position = position;
		g.AddComponent<Rigidbody>();
		if (driving)
			g.AddComponent<drive>();
		return g.AddComponent<Collider>();
	}

	protected static fare Fare()
	{
		GameObject g = Obj("fare");
		g.AddComponent<TextMesh>();
		return g.AddComponent<fare>();
	}

	/// <summary>
	/// Disabled, so a test can check that a win enables it.
	/// </summary>
	protected static winui Win(GameObject endBox)
	{
		winui win = Add<winui>("win");
		win.enabled = false;
		win.endBox = endBox;
		return win;
	}

	protected static cam MainCamera()
	{
		GameObject camera = Obj("camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera.AddComponent<cam>();
	}

	// A mission text box: missiontext, and its textbox waiting, with the mission camera and a bus setup.
	protected static textbox Box(string text, bool end = false)
	{
		cam camera = MainCamera();
		GameObject g = Obj("box", false);
		g.AddComponent<TextMesh>().text = text;
		g.AddComponent<missiontext>();
		textbox box = g.AddComponent<textbox>();
		box.enabled = false;
		box.end = end;
		box.textWhole = g;
		box.c2 = camera.gameObject.AddComponent<missioncam>();
		box.b = Add<BusSetup>("setup");
		box.b.enabled = false;
		box.b.bus = Obj("bus", false);
		g.SetActive(true);
		return box;
	}

	/// <summary>
	/// The bandit is an inactive child at y 0.5 with its rotation frozen.
	/// </summary>
	protected static spawnBandits Spawner(winui win)
	{
		spawnBandits spawner = Add<spawnBandits>("spawner");
		spawner.wui = win;
		GameObject bandit = Obj("bandit", false);
		bandit.transform.parent = spawner.transform;
		bandit.transform.position = new Vector3(0, .5f, 0);
		bandit.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		return spawner;
	}

	/// <summary>
	/// Passes when the points are less than 0.01 apart.
	/// </summary>
	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < .01f, "expected " + expected + ", was " + actual);
	}
}
