// The start: does the engine's part for one mission. It builds the mission's scene in code from the game's
// classes, as the scene file would hold them, runs frames on the stand-in loop, holds the buttons a player
// presses, and prints what the player sees and hears. The level's bandit buses are not in this code, so
// the run calls BusDied for each one spawned.
using System;
using System.Linq;
using UnityEngine;

ProgressController.LastWorld = 1;

GameObject camera = Obj("camera");
camera.tag = "MainCamera";
camera.AddComponent<Camera>();
camera.AddComponent<cam>();
missioncam missionCamera = camera.AddComponent<missioncam>();

GameObject sounds = Obj("sounds");
sounds.AddComponent<AudioSource>();
sounds.AddComponent<bussounds>().clips = new[] { "talk5", "talk6", "talk7", "talk8", "kaching", "rocks1", "rocks2", "rocks3", "theme" }
	.Select(name => new AudioClip(name, 2)).ToArray();
Obj("music").AddComponent<playsong>().songname = "theme";

GameObject fareBox = Obj("fare");
fareBox.AddComponent<TextMesh>();
fareBox.AddComponent<fare>();

GameObject bus = Obj("bus", false);
bus.tag = "Player";
bus.AddComponent<Rigidbody>().isKinematic = true;
Collider busCollider = bus.AddComponent<Collider>();
bus.AddComponent<drive>();
BusSetup setup = Obj("bus setup").AddComponent<BusSetup>();
setup.enabled = false;
setup.bus = bus;

GameObject info = Obj("mission text", false), end = Obj("end box", false);
info.AddComponent<TextMesh>().text = "Drive the bus through the wall, then stop the bandits!";
end.AddComponent<TextMesh>().text = "Mission complete!";
foreach (GameObject g in new[] { info, end })
{
	g.AddComponent<missiontext>();
	textbox box = g.AddComponent<textbox>();
	box.enabled = false;
	box.end = g == end;
	box.c2 = missionCamera;
	box.b = setup;
	box.textWhole = g;
}
GameObject missionBox = Obj("mission box");
missionBox.transform.localScale = new Vector3(1, 0, 1);
missionBox.AddComponent<boxtransition>().boxinfo = info;
winui win = Obj("win").AddComponent<winui>();
win.enabled = false;
win.endBox = end;

GameObject bandits = Obj("bandits");
GameObject bandit = Obj("bandit", false);
bandit.transform.parent = bandits.transform;
bandit.transform.position = new Vector3(0, 3, 60);
bandit.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
bandits.AddComponent<spawnBandits>().wui = win;

GameObject effects = Obj("effects", false);
GameObject brick = Obj("brick explosion");
brick.AddComponent<ParticleSystem>();
brick.AddComponent<Renderer>();
effects.AddComponent<EffectCollection>().brickExplosion = brick;
effects.SetActive(true);
GameObject wallPiece = Obj("wall");
wallPiece.transform.position = new Vector3(0, 1, 20);
wallPiece.AddComponent<Renderer>().material = new Material();
wallPiece.AddComponent<wall>();

// The box opens and the mission text types out.
TextMesh text = info.GetComponent<TextMesh>();
for (int frame = 1; frame <= 120; frame++)
{
	Engine.Run(1);
	if (frame % 30 == 0 && info.activeInHierarchy)
		Console.WriteLine("text: " + text.text);
}
Press(1);
Console.WriteLine("text (Jump): " + text.text);
Engine.Run(10);

// Jump again starts the bus, the camera follows it and the bandits begin to come.
Press(2);
Console.WriteLine("bus active: " + bus.activeInHierarchy + ", camera target: " + camera.GetComponent<cam>().target.gameObject.name);
wallPiece.SendMessage("OnTriggerEnter", busCollider);
Engine.Run(1);
Console.WriteLine("fare after the wall: " + fareBox.GetComponent<TextMesh>().text);

Engine.Run(1700);
int spawned = UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody)).Length - 1;
Console.WriteLine("bandit buses: " + spawned + ", fare: " + fareBox.GetComponent<TextMesh>().text);
for (int i = 0; i < spawned; i++)
	spawnBandits.main.BusDied();
Engine.Run(1);
Console.WriteLine("fare after the bandits: " + fareBox.GetComponent<TextMesh>().text);

// The end box types its text; Jump shows it whole, and Jump again opens the results.
Engine.Run(40);
Press(1);
Console.WriteLine("end text: " + end.GetComponent<TextMesh>().text);
Engine.Run(10);
Press(2);

// The results level: Jump goes on to the world.
Obj("results").AddComponent<MissionResults>();
Engine.Run(1);
Press(1);
Console.WriteLine("song still playing: " + bussounds.main.isSongPlaying("theme"));

// Holds Jump for some frames, then lets it go.
static void Press(int frames) { Input.Hold("Jump"); Engine.Run(frames); Input.Hold("Jump", false); }
static GameObject Obj(string name, bool active = true) { GameObject g = new GameObject(name); g.SetActive(active); return g; }
