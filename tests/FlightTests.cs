/*
 * Checks the jet's controls and weapons through input commands: stick and arrow movement with
 * roll, paired gunfire on a 16-step cooldown, missiles that spend a point and wait a cooldown,
 * seekers that home or expire, missile pickups, the camera's start move and the S shake, and the
 * older Player ship script built from bare objects. Run returns the state string, which the tests
 * search for the jet's position and for counts of bullets, seekers and pickups.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FlightTests : Game {
	[Fact]
	public void StickAndArrowsMoveTheJetWithinBoundsAndRollIt() {
		GameManager manager = Round();
		// After 120 steps of full up-right stick, the jet rests at x 0.85 and y 2.00, and the jet
		// and camera roll opposite ways.
		Assert.Contains("jet (0.85, 2.00, -11.00)", Run("stick 1 1 120"));
		Assert.True(manager.PlayerTransform.rotation.z > 0 && Camera.main.transform.rotation.z < 0);
		// Thirty steps of the left and down arrows move the jet 0.4 on each axis.
		Assert.Contains("jet (0.45, 1.60, -11.00)", Run("keys LeftArrow,DownArrow 30"));
	}

	[Fact]
	public void GunsFireAPairEverySixteenFramesWithTheirSoundLooped() {
		Round();
		// The small wall at x = 0.15 lies in the path of only one of the pair, so one bullet hits
		// and smokes while the other flies on.
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0.15f, 1.1f, 0);
		wall.AddComponent<SphereCollider>().radius = 0.1f;
		// Fifteen steps of Space fire nothing and the sixteenth fires a pair; the shot sound is
		// playing in that step and stopped one step later.
		Assert.Contains("bullets 0", Run("keys Space 15"));
		Assert.Contains("bullets 2", Run("keys Space 1"));
		AudioSource sound = GameObject.Find("player_shooting").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Run("wait 1");
		Assert.False(sound.isPlaying);
		// After 60 steps one bullet has struck the wall; 100 steps later the other has gone too.
		Assert.Contains("bullets 1", Run("wait 60"));
		Assert.NotNull(GameObject.Find("Smoke(Clone)"));
		Assert.Contains("bullets 0", Run("wait 100"));
		// With canShoot set and no key held, the guns still fire a pair within 16 steps.
		Assert.Contains("bullets 2", Run("set canShoot true", "wait 16"));
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void EachMissileSpendsAPointThenWaitsItsCooldown() {
		GameManager manager = Round();
		Transform icon = GameObject.Find("MissileIcon").transform;
		// The 250-step wait lets the launch cooldown run out; W then spends one of three points,
		// and the missile icon is moved to x = 22.05 while it recharges.
		Assert.Contains("Missile : 2 |", Run("wait 250", "keys W 1", "wait 20"));
		Assert.Equal(22.05f, icon.position.x);
		// Holding W for 50 more steps launches nothing further; by then the icon is back at 0.5.
		Assert.Contains("seekers 1", Run("keys W 50", "wait 20"));
		Assert.Equal(0.5f, icon.position.x);
		// Setting canShootMissile launches a second seeker within two steps without W held,
		// spending a point and clearing the flag again.
		string state = Run("set canShootMissile true", "wait 2");
		Assert.Contains("Missile : 1 |", state);
		Assert.Contains("seekers 2", state);
		Assert.False(manager.canShootMissile);
	}

	[Fact]
	public void NoMissileLaunchesWithoutMissilePoints() {
		Round();
		// With no points, holding W for 60 steps launches nothing.
		string state = Run("set MissilePoints 0", "keys W 60");
		Assert.Contains("Missile : 0 |", state);
		Assert.Contains("seekers 0", state);
	}

	[Fact]
	public void SeekerHomesOnTheNearestEnemyAndKillsIt() {
		GameManager manager = Round();
		// The seeker should take the nearer plane at z = 0 and leave the one at z = 8, giving one
		// enemy and a score of 1.
		Object.Instantiate(manager.EnemySpawner.enemyprefeb, new Vector3(0.8f, 1.1f, 0), Quaternion.Euler(0, 180, 0));
		Object.Instantiate(manager.EnemySpawner.enemyprefeb, new Vector3(-0.8f, 1.1f, 8), Quaternion.Euler(0, 180, 0));
		string state = Run("keys W 1", "wait 100");
		Assert.Contains("Score : 1 |", state);
		Assert.Contains("enemies 1, bullets", state);
		Assert.Contains("seekers 0", state);
	}

	[Fact]
	public void SeekerWithNoEnemyAboutFliesOnUntilItsLifetimeEnds() {
		Round();
		// With no target, a seeker lasts longer than 591 steps but no longer than 611.
		Assert.Contains("seekers 1", Run("keys W 1", "wait 590"));
		Assert.Contains("seekers 0", Run("wait 20"));
	}

	[Fact]
	public void PickupsDropAheadAndGiveTheJetAMissile() {
		Round();
		// The first pickup drops 300 or 301 steps in, at one of three fixed x positions.
		Assert.Contains("pickups 0", Run("wait 299"));
		Run("wait 2");
		GameObject pickup = GameObject.FindGameObjectsWithTag("MissilePickup")[0];
		float x = pickup.transform.position.x;
		Assert.Contains(x, new[] { -0.5f, 0.7f, 0f });
		// Lifts the jet for 24 steps, then moves it sideways for |x| × 60 steps, assuming one unit
		// per 60 steps: x = -0.5 gives "stick -1 0 30".
		Run("stick 0 1 24", "stick " + Math.Sign(x) + " 0 " + (int)Math.Abs(x * 60));
		Assert.Contains("Missile : 4 |", Run("wait 400"));
		Assert.True(pickup == null);
		// Taking the pickup destroys it, plays the coin sound and adds a fourth missile point.
		Assert.True(GameObject.Find("coin").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CameraMovesUpOnStartAndShakesOnS() {
		Startup();
		Transform camera = Camera.main.transform;
		Run("wait 100");
		// Before GameStart the camera holds at z = -13; 100 steps after it, the camera has reached
		// its flight position.
		Assert.Equal(-13, camera.position.z);
		Run("GameStart", "wait 100");
		Assert.True(camera.position == new Vector3(0, 1.668984f, -12.2f));
		Transform gui = GameObject.Find("GuiObjects").transform;
		// S shakes GuiObjects: 24 steps later it is still slightly off the origin, one step after
		// that it is back there and stays.
		Run("keys S 1", "wait 24");
		Vector3 shaken = gui.position;
		Assert.True(shaken != Vector3.zero);
		Assert.InRange(shaken.magnitude, 0, 0.01f);
		Run("wait 1");
		Assert.True(gui.position != shaken);
		Assert.True(gui.position == Vector3.zero);
		shaken = gui.position;
		Run("wait 5");
		Assert.True(gui.position == shaken);
	}

	[Fact]
	public void OlderShipControlFliesAndFiresFromKeysMouseAndTouches() {
		// Player needs a main camera and two GUI textures under GuiObjects, whose pixel insets
		// decide what a touch fires.
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject gui = new GameObject("GuiObjects");
		Texture(gui, "missileGUi", new Rect(0, 0, 100, 100));
		Texture(gui, "MACHINEgUN", new Rect(200, 0, 100, 100));
		Player player = new GameObject("Ship").AddComponent<Player>();
		player.bullet = Prefab("PlayerBullet");
		player.seeker = Prefab("seeker");
		// Both guns spawn at the ship's own position, so each volley makes two bullets.
		player.leftGunPos = player.rightGunPos = player.transform;
		Run("keys D 30");
		// D held for 30 steps moves the ship 0.4 to the right.
		Assert.Equal(0.4f, player.transform.position.x, 3);
		player.isMouse = true;
		// In mouse mode, a pointer a quarter of the way across the screen moves the ship to x =
		// -0.25 in one step.
		Input.mousePosition = new Vector3(Screen.width / 4f, 0, 0);
		Run("wait 1");
		Assert.Equal(-0.25f, player.transform.position.x, 3);
		Assert.Equal(2, Count("PlayerBullet", "keys Space 1"));
		Input.touches = new[] { new Touch { position = new Vector2(250, 50) } };
		// A touch at (250, 50) falls in the MACHINEgUN inset and fires another pair.
		Assert.Equal(4, Count("PlayerBullet", "wait 1"));
		Input.touches = new[] { new Touch { position = new Vector2(50, 50) } };
		// A touch at (50, 50) falls in the missileGUi inset and launches a seeker.
		Assert.Equal(1, Count("seeker", "wait 1"));
		Input.touches = new Touch[0];
		// W right after that launch fires nothing; after 50 more steps W launches a second seeker.
		Assert.Equal(1, Count("seeker", "keys W 1"));
		Assert.Equal(2, Count("seeker", "wait 50", "keys W 1"));
	}

	static void Texture(GameObject parent, string name, Rect inset) {
		GameObject texture = new GameObject(name);
		texture.transform.parent = parent.transform;
		texture.AddComponent<GUITexture>().pixelInset = inset;
	}

	static GameObject Prefab(string tag) {
		GameObject prefab = new GameObject(tag);
		prefab.SetActive(false);
		prefab.tag = tag;
		return prefab;
	}

	static int Count(string tag, params string[] commands) {
		Run(commands);
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}
}
