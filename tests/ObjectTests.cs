/*
 * Tests level props and hazards one at a time. Each test builds a small scene with the Scene
 * helpers and drives the component under test by sending it trigger or collision messages or by
 * stepping the engine. It then checks positions, velocities, the copies found by name and the clip
 * names recorded in AudioSource.played. Some tests change Time.timeScale to set game time against
 * frame counts; by the spinner test, 50 frames make one second at scale 1.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObjectTests : Scene {

	// A wall's floor, which the level's own script checks.
	class Floor : MonoBehaviour {
		/// <summary>
		/// Counts CheckFloor calls, so a test can see how many times a break reached the wall's
		/// parent.
		/// </summary>
		public int checks;

		void CheckFloor() { checks++; }
	}

	[Fact]
	public void LavaSmokeFollowsABodyAndFizzesEveryQuarterSecondOfGameTime()
	{
		Sounds("fizz");
		SmokeLava lava = Add<SmokeLava>("lava");
		lava.pSys = Add<ParticleSystem>("smoke");
		Collider body = Body(new Vector3(3, 1, 4));
		// Kinematic, so the body stays at (3, 1, 4) while frames run, and every fizz is reported
		// there.
		body.rigidbody.isKinematic = true;
		lava.SendMessage("OnTriggerStay", body);
		// The smoke is put under the body at y 0, not at its height of 1.
		Assert.Equal(new Vector3(3, 0, 4), lava.pSys.transform.position);
		Assert.Equal(24, lava.pSys.emissionRate);
		// At half speed a quarter second of game time is 25 frames.
		Time.timeScale = .5f;
		Engine.Run(24);
		// 24 frames are 0.24 s of game time, short of the quarter second, so this stay must not
		// fizz.
		lava.SendMessage("OnTriggerStay", body);
		Engine.Run(2);
		// Two more frames reach 0.26 s, so this third stay fizzes again; the first stay made the
		// other fizz.
		lava.SendMessage("OnTriggerStay", body);
		Assert.Equal(new[] { "fizz at (3.0, 1.0, 4.0)", "fizz at (3.0, 1.0, 4.0)" }, AudioSource.played);
		lava.SendMessage("OnTriggerExit");
		Assert.Equal(0, lava.pSys.emissionRate);
	}

	[Fact]
	public void BoostPadSpeedsTheBusUpExceptWhilePaused()
	{
		Collider bus = Body(Vector3.zero, true);
		speedup pad = Add<speedup>("pad");
		pad.SendMessage("OnTriggerStay", bus);
		// The stay sent at time scale 0 must add nothing, so after one frame only the first stay's
		// 0.15 shows on z.
		Time.timeScale = 0;
		pad.SendMessage("OnTriggerStay", bus);
		Time.timeScale = 1;
		Engine.Run(1);
		Assert.Equal(.15f, bus.rigidbody.velocity.z, 4);
	}

	[Fact]
	public void SpinnerTurnsAboutYAtItsSpeed()
	{
		spinner spin = Add<spinner>();
		spin.speed = 90;
		// 50 frames are one second at scale 1, so 90 degrees per second ends at 90 about y.
		Engine.Run(50);
		Assert.Equal(90, spin.transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void StartTorqueSetsTheSpin()
	{
		Rigidbody body = Add<Rigidbody>();
		body.gameObject.AddComponent<starttorque>().vel = new Vector3(0, 3, 0);
		Engine.Run(1);
		Assert.Equal(new Vector3(0, 3, 0), body.angularVelocity);
	}

	[Fact]
	public void ExplosionThrowsTheBusAndThePieces()
	{
		Rigidbody2D bus = Add<Rigidbody2D>(), piece = Add<Rigidbody2D>();
		// Only the bus flag gives exact values, a throw of (20, 0) and a spin of -30; the other
		// piece is checked only within ranges.
		bus.gameObject.AddComponent<explosion2d>().isBus = true;
		piece.gameObject.AddComponent<explosion2d>();
		Engine.Run(1);
		Assert.Equal(new Vector2(20, 0), bus.velocity);
		Assert.Equal(-30, bus.angularVelocity);
		Assert.InRange(piece.velocity.x, 4, 10);
		Assert.InRange(piece.angularVelocity, -200, 200);
	}

	[Fact]
	public void TimcuriumPushesLiftsAndPitchesOnlyTheBus()
	{
		timcurium stone = Add<timcurium>();
		// Both bodies sit at the same point; only bus has drive, and only bus should be moved.
		Collider bus = Body(new Vector3(2, 0, 0), true), other = Body(new Vector3(2, 0, 0));
		stone.SendMessage("OnCollisionEnter", new Collision(bus));
		stone.SendMessage("OnCollisionEnter", new Collision(other));
		Assert.True(bus.rigidbody.velocity.x > 0 && bus.rigidbody.velocity.y > 0);
		Assert.True(bus.rigidbody.angularVelocity.x > 0);
		Assert.Equal(Vector3.zero, other.rigidbody.velocity);
		// Parting pushes once more.
		Vector3 before = bus.rigidbody.velocity;
		stone.SendMessage("OnCollisionExit", new Collision(bus));
		stone.SendMessage("OnCollisionExit", new Collision(other));
		Assert.True(bus.rigidbody.velocity.x > before.x && bus.rigidbody.velocity.y > before.y);
		Assert.Equal(Vector3.zero, other.rigidbody.velocity);
	}

	[Fact]
	public void VaultsBreakOnlyUnderABusFasterThan90()
	{
		Sounds("kaching", "metal 2");
		vault safe = Add<vault>();
		// The money template is inactive, so Found skips it and counts only the copies made by
		// breaks.
		safe.particleExplosion = safe.themoney = Obj("money", false);
		Rigidbody handle = Add<Rigidbody>(), dial = Add<Rigidbody>();
		// Kept kinematic until a break frees them, which the last checks expect.
		handle.isKinematic = dial.isKinematic = true;
		safe.handle = handle.gameObject;
		safe.dial = dial.gameObject;
		Collider bus = Body(new Vector3(2, 0, 0), true);
		// 50 is under 90, so this hit pushes the bus but leaves the vault whole.
		bus.rigidbody.velocity = new Vector3(50, 0, 0);
		safe.SendMessage("OnCollisionEnter", new Collision(bus));
		Assert.True(bus.rigidbody.velocity.x > 50);
		Assert.Empty(Found("money"));
		// The second vault has no collider until just before its own break, which must then
		// disable it.
		vault2 safe2 = Add<vault2>();
		// Parting pushes once more, from each vault.
		foreach (MonoBehaviour v in new MonoBehaviour[] { safe, safe2 })
		{
			float before = bus.rigidbody.velocity.x;
			v.SendMessage("OnCollisionExit", new Collision(bus));
			Assert.True(bus.rigidbody.velocity.x > before);
		}

		// 100 is above 90, so both vaults break.
		bus.rigidbody.velocity = new Vector3(100, 0, 0);
		safe.SendMessage("OnCollisionEnter", new Collision(bus));
		safe2.gameObject.AddComponent<Collider>();
		safe2.particleExplosion = safe2.themoney = Obj("money", false);
		safe2.SendMessage("OnCollisionEnter", new Collision(bus));
		Assert.False(safe2.collider.enabled);
		// The vaults count as null only once a frame has run after their break.
		Engine.Run(1);
		Assert.True(safe == null && safe2 == null);
		Assert.Equal(2, Found("money").Length);
		Assert.False(handle.isKinematic || dial.isKinematic);
		Assert.Equal(new[] { "kaching", "metal 2", "kaching", "metal 2" }, AudioSource.played);
	}

	/// <summary>
	/// Builds a wall at (5, 1, 0) under a Floor, with its own material and an effects object whose
	/// brickExplosion is the bricks object. The effects object stays inactive until that field is
	/// set, so its component wakes with it filled.
	/// </summary>
	static wall Wall(int soundType)
	{
		GameObject bricks = Obj("bricks"), effects = Obj("effects", false);
		bricks.AddComponent<ParticleSystem>();
		bricks.AddComponent<Renderer>();
		effects.AddComponent<EffectCollection>().brickExplosion = bricks;
		effects.SetActive(true);
		wall w = Add<wall>("wall");
		w.wallsoundtype = soundType;
		w.transform.position = new Vector3(5, 1, 0);
		w.gameObject.AddComponent<Renderer>().material = new Material();
		w.transform.parent = Add<Floor>("floor").transform;
		return w;
	}

	[Fact]
	public void PlayerBreaksAWallOnceForFare()
	{
		Sounds("rocks1", "rocks2", "rocks3");
		fare money = Fare();
		wall w = Wall(0);
		Material material = w.renderer.material;
		Collider player = Body(Vector3.zero);
		player.gameObject.tag = "Player";
		w.SendMessage("OnTriggerEnter", player);
		// A second enter must not break the wall again: one floor check, one sound and 25 of fare.
		w.SendMessage("OnTriggerEnter", player);
		Assert.Equal(1, w.transform.parent.GetComponent<Floor>().checks);
		Engine.Run(1);
		Assert.True(w == null);
		Assert.Equal(25, money.Amount);
		Assert.Matches(@"^rocks[1-3] at \(5\.0, 1\.0, 0\.0\)$", Assert.Single(AudioSource.played));
		// The second bricks object found is the copy from the break, and it must carry the wall's
		// own material.
		Assert.Same(material, Found("bricks")[1].GetComponent<Renderer>().material);
	}

	[Fact]
	public void OnlyThePlayerOrADestroyObjectScoresAndNoDestroyBreaksNothing()
	{
		Sounds("shatter1", "shatter2", "shatter3");
		fare money = Fare();
		// marked carries destroy, ghost is tagged NoDestroy and rock is plain: ghost breaks
		// nothing, and only marked scores.
		Collider marked = Body(Vector3.zero), ghost = Body(Vector3.zero), rock = Body(Vector3.zero);
		marked.gameObject.AddComponent<destroy>();
		ghost.gameObject.tag = "NoDestroy";
		// Sound type 1 picks the shatter clips, where type 0 picks the rocks clips.
		wall first = Wall(1), second = Wall(1);
		first.SendMessage("OnTriggerEnter", ghost);
		Assert.Empty(AudioSource.played);
		first.SendMessage("OnTriggerEnter", marked);
		second.SendMessage("OnTriggerEnter", rock);
		// 25 for marked's wall alone, while both walls shatter.
		Assert.Equal(25, money.Amount);
		Assert.Equal(2, AudioSource.played.Count(s => s.StartsWith("shatter")));
	}

	[Fact]
	public void WaterSplashesWhereABodyEntersAndEveryFifthStayStep()
	{
		Sounds("splash-04");
		watersplasher water = Add<watersplasher>();
		water.splash = Obj("splash", false);
		Collider body = Body(new Vector3(1, 2, 3));
		water.SendMessage("OnTriggerEnter", body);
		// The enter splashes once, and these five stays add no splash.
		for (int i = 0; i < 5; i++)
			water.SendMessage("OnTriggerStay", body);
		Assert.Equal("splash-04 at (1.0, 2.0, 3.0)", Assert.Single(AudioSource.played));
		Assert.Single(Found("splash"));
		// The sixth stay makes the second splash, placed at y -35 rather than at the body's
		// height.
		water.SendMessage("OnTriggerStay", body);
		Assert.Equal(2, Found("splash").Length);
		Assert.Equal(new Vector3(1, -35, 3), Found("splash")[0].transform.position);
	}

	[Fact]
	public void WavesBobAroundTheirLiftAndFadeWithTheirPhase()
	{
		SpriteRenderer one = Add<SpriteRenderer>(), two = Add<SpriteRenderer>();
		one.gameObject.AddComponent<waveeffect>().up2 = 10;
		two.gameObject.AddComponent<wavefect2>().up2 = 10;
		// With up2 10, y + 5 is 5 sin(phase), and pi cbrt(alpha) is |phase - pi|, whose sine
		// equals |sin(phase)| for any phase from 0 to 2 pi.
		Engine.Run(30);
		// y is 5 sin(phase) - 15 + up2 and alpha |phase/pi - 1|^3, so |y + 5| = 5 sin(pi cbrt(alpha)).
		foreach (SpriteRenderer wave in new[] { one, two })
			Assert.Equal(5 * Math.Sin(Math.PI * Math.Cbrt(wave.color.a)), Math.Abs(wave.transform.position.y + 5), 3);
	}

	[Fact]
	public void WaveGenPlacesSixtyWavesOnItsRing()
	{
		wavegen gen = Add<wavegen>();
		gen.wave = Obj("wave");
		gen.wave.AddComponent<SpriteRenderer>();
		gen.wave.AddComponent<waveeffect>();
		gen.up2 = 6;
		Engine.Run(1);
		// The template is active, so Found returns it too; Skip(1) drops it on the basis that it
		// comes first.
		waveeffect[] waves = Found("wave").Skip(1).Select(g => g.GetComponent<waveeffect>()).ToArray();
		Assert.Equal(60, waves.Length);
		Assert.All(waves, w => Assert.InRange(w.up2, 0, 6));
		Assert.All(waves, w => Assert.InRange(w.transform.position.magnitude, 750, 1100));
	}

	/// <summary>
	/// A kinematic car at x that carries a 10-second train clip.
	/// </summary>
	static Rigidbody Train(float x)
	{
		Rigidbody car = Add<Rigidbody>();
		car.isKinematic = true;
		car.position = new Vector3(x, 0, 0);
		car.gameObject.AddComponent<AudioSource>().clip = new AudioClip("train", 10);
		return car;
	}

	[Fact]
	public void TrainRunsWithItsSoundOffsetUntilPhysicsTakesOver()
	{
		Rigidbody car = Train(-80);
		trainCar train = car.gameObject.AddComponent<trainCar>();
		// One second moves the car from -80 to -50 and puts the clip at 2 s.
		Engine.Run(50);
		Assert.Equal(-50, car.position.x, 3);
		Assert.Equal(2, car.audio.time, 3);
		// Once physics is in charge, the car must stop its sound and disable the script.
		car.isKinematic = false;
		Engine.Run(1);
		Assert.False(car.audio.isPlaying);
		Assert.False(train.enabled);
	}

	[Fact]
	public void Train2WrapsBetweenLeftAndRight()
	{
		trainCar2 ahead = Train(99.5f).gameObject.AddComponent<trainCar2>(), back = Train(-99.5f).gameObject.AddComponent<trainCar2>();
		ahead.left = back.left = -100;
		ahead.right = back.right = 100;
		back.goingBackwards = true;
		// -99.9 matches a 0.6-unit step: 99.5 goes to 100.1, then back by the 200-unit span, and
		// the reverse for back.
		Engine.Run(1);
		Assert.Equal(-99.9f, ahead.transform.position.x, 3);
		Assert.Equal(99.9f, back.transform.position.x, 3);
	}

	[Fact]
	public void BossMovesToEachPhaseWhenItsEnabledTotemIsHit()
	{
		totemBoss boss = Add<totemBoss>();
		boss.transform.position = new Vector3(0, 30, 0);
		boss.positions = new[] { Obj(), Obj(), Obj() };
		boss.positions[1].transform.position = new Vector3(100, 0, 0);
		boss.t2 = Add<Totem2>();
		boss.t3 = Add<Totem3>();
		boss.t2.enabled = boss.t3.enabled = false;
		boss.t2.boss = boss.t3.boss = boss;
		// Sends the boss toward positions[1], at (100, 0, 0), and enables t2 on arrival after 210
		// frames.
		boss.NextPhase();
		Engine.Run(210);
		AssertNear(new Vector3(100, 4, 0), boss.transform.position);
		Assert.True(boss.t2.enabled);
		Collider bus = Body(Vector3.zero, true);
		// t3 is still disabled, so this hit must not count; the hit on t2 sends the boss toward
		// positions[2] at the origin and swaps which totem is enabled.
		boss.t3.SendMessage("OnCollisionEnter", new Collision(bus));
		boss.t2.SendMessage("OnCollisionEnter", new Collision(bus));
		Engine.Run(210);
		AssertNear(new Vector3(0, -22, 0), boss.transform.position);
		Assert.False(boss.t2.enabled);
		Assert.True(boss.t3.enabled);
	}

	[Fact]
	public void LastTotemAimsFiresAndEndsTheMissionWhenHitWhileEnabled()
	{
		GameObject boss = Obj("boss");
		totem4 totem = Add<totem4>();
		totem.enabled = false;
		totem.transform.parent = boss.transform;
		totem.bombObj = Obj("bomb", false);
		totem.tnt = Obj("tnt", false);
		totem.shotso2 = Obj("shot2", false);
		totem.shotso3 = Obj("shot3", false);
		totem.explosion = Obj("explosion", false);
		totem.target = Obj().transform;
		totem.target.position = new Vector3(10, 5, 0);
		totem.wui = Win(Obj("end", false));
		Collider bus = Body(Vector3.zero, true);
		// The totem is still disabled, so this hit must make no explosion.
		totem.SendMessage("OnCollisionEnter", new Collision(bus));
		Assert.Empty(Found("explosion"));
		totem.enabled = true;
		Engine.Run(131);
		// After 131 frames: one bomb, one tnt, ten shot3 and one shot2 copy.
		Assert.Equal(new[] { 1, 1, 10, 1 }, new[] { "bomb", "tnt", "shot3", "shot2" }.Select(n => Found(n).Length));
		// The target is at (10, 5, 0), yet forward is expected to point along x alone.
		AssertNear(Vector3.right, totem.transform.forward);
		// Now enabled, the hit explodes, enables the win screen and destroys the boss parent after
		// a frame.
		totem.SendMessage("OnCollisionEnter", new Collision(bus));
		Engine.Run(1);
		Assert.Single(Found("explosion"));
		Assert.True(totem.wui.enabled);
		Assert.True(boss == null);
	}
}
