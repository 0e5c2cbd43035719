// The host's part: builds the scenes as the engine would load them, since engine scenes are not
// in the repo. Smoke, explosion and shockwave are blank placeholders.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// The splash scene; its LoaderControler loads "Startup".
	/// </summary>
	public static void Splash() {
		// Registered before the loader is made, because Application.LoadLevel calls
		// Host.Scenes[name], and a name with no builder would throw KeyNotFoundException.
		Host.Scenes["Startup"] = Startup;
		new GameObject("Loader").AddComponent<LoaderControler>();
	}

	/// <summary>
	/// The Startup scene: the menus, the three jets and the spawners, with the camera behind the
	/// jet at z -11 and the enemies coming from z 8.
	/// </summary>
	public static void Startup() {
		// With radius 0, Prefab adds no SphereCollider, so these three copies have no collider of
		// their own.
		GameObject smoke = Prefab("Smoke", "Untagged", 0);
		GameObject explosion = Prefab("Explosion", "Untagged", 0);
		GameObject shockwave = Prefab("Shockwave", "Untagged", 0);

		GameObject bullet = Prefab("PlayerBullet", "PlayerBullet", 0.05f);
		PlayerBulletController bulletScript = bullet.AddComponent<PlayerBulletController>();
		bulletScript.speed = 0.2f;
		bulletScript.smoke = smoke.transform;
		GameObject seeker = Prefab("Seeker", "seeker", 0.05f);
		seeker.AddComponent<SeekerController>().smoke = smoke.transform;
		GameObject enemyBullet = Prefab("EnemyBullet", "EnemyBullet", 0.05f);
		enemyBullet.AddComponent<EnemyBulletController>();
		GameObject enemy = Prefab("Enemy", "enemy", 0.25f);
		EnemyController enemyScript = enemy.AddComponent<EnemyController>();
		enemyScript.EnemyBullet = enemyBullet.transform;
		// Child stores the offset relative to the enemy. If a copy is placed with a spawn point's
		// 180° turn, the muzzle lands 0.4 toward the jet. For example, at (-0.4, 1.5, 8) the
		// muzzle lands at (-0.4, 1.5, 7.6).
		enemyScript.Pos = Child(enemy, "Muzzle", new Vector3(0, 0, 0.4f));
		EnemyHealthScript enemyHealth = enemy.AddComponent<EnemyHealthScript>();
		enemyHealth.explosionPrefab = explosion;
		enemyHealth.shockwave = shockwave;
		enemyHealth.smoke = smoke;
		// Turned so that its local down, along which it drifts, points toward the jet.
		GameObject pickup = Prefab("MissilePickup", "MissilePickup", 0.15f);
		pickup.transform.rotation = Quaternion.Euler(90, 0, 0);
		pickup.AddComponent<MissileController>();

		GameObject guiContainer = new GameObject("GuiObjects");
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		// A plain new GameObject stays active, while the other screens go through Make(...,
		// false). At the start this is the only screen that State lists.
		manager.MainMenuScreen = new GameObject("MainMenuScreen");
		manager.CharacterSelectionScreen = Make("CharacterSelectionScreen", Vector3.zero, false);
		manager.HUDScreen = Make("HUDScreen", Vector3.zero, false);
		manager.GameOverScreen = Make("GameOverScreen", Vector3.zero, false);
		manager.PauseScreen = Make("PauseScreen", Vector3.zero, false);
		manager.JOYSTICKGameObj = Make("JOYSTICK", Vector3.zero, false);
		manager.Terrainobj = Make("Terrain", Vector3.zero, false);
		manager.MissileQuantityLb = Label("MissileQuantityLb");
		manager.TotalEnemyKilledLb = Label("TotalEnemyKilledLb");
		manager.ScoreLb = Label("ScoreLb");
		manager.healthlb = Label("healthlb");
		manager.HighScoreLb = Label("HighScoreLb");
		manager.GameOverScoreLb = Label("GameOverScoreLb");

		GameObject[] jets = new GameObject[3];
		// All three jets start inactive at the same spot. Host.Step runs none of their scripts,
		// and no tag search finds them until one is activated.
		for (int i = 0; i < 3; i++) {
			jets[i] = Make("Jet" + (i + 1), new Vector3(0, 1.1f, -11), false);
			jets[i].tag = "Player";
			jets[i].AddComponent<SphereCollider>().radius = 0.4f;
			PlayerController controller = jets[i].AddComponent<PlayerController>();
			controller.Bullet = bullet;
			controller.Seeker = seeker.transform;
			// The jet sits at (0, 1.1, -11), so the right gun starts at (0.15, 1.1, -10.7) and the
			// left gun at (-0.15, 1.1, -10.7).
			controller.RightGunPos = Child(jets[i], "RightGun", new Vector3(0.15f, 0, 0.3f));
			controller.LeftGunPos = Child(jets[i], "LeftGun", new Vector3(-0.15f, 0, 0.3f));
			PlayerHealthScript health = jets[i].AddComponent<PlayerHealthScript>();
			health.explosionPrefab = explosion;
			health.shockwave = shockwave;
			health.smoke = smoke;
			// The Renderer sits on a child, so GetComponent on the jet does not return it; only
			// GetComponentsInChildren does.
			Child(jets[i], "Mesh", Vector3.zero).gameObject.AddComponent<Renderer>();
		}
		manager.Jet1 = jets[0];
		manager.Jet2 = jets[1];
		manager.Jet3 = jets[2];

		manager.EnemySpawner = new GameObject("EnemyGenerator").AddComponent<EnemyGenerator>();
		manager.EnemySpawner.enemyprefeb = enemy.transform;
		manager.EnemySpawner.positions = new Transform[] { SpawnPoint(-0.4f), SpawnPoint(0.4f) };
		manager.MissileSpawner = Make("MissileGenerator", new Vector3(0, 1.5f, 6), true).AddComponent<MissileGenerator>();
		manager.MissileSpawner.Missile = pickup.transform;
		// The destroyer is 1.5 behind the jets' z and 0.4 higher. The centres are about 1.55
		// apart, which is more than the radii 1 + 0.4, so its sphere does not overlap a jet at its
		// start spot.
		GameObject destroyer = Make("EnemyDestroyer", new Vector3(0, 1.5f, -12.5f), true);
		destroyer.AddComponent<SphereCollider>().radius = 1;
		destroyer.AddComponent<EnemyDestroyer>();

		// The camera needs both the tag and a Camera component, because Camera.main filters on
		// both.
		GameObject camera = Make("Main Camera", new Vector3(0, 1.668984f, -13), true);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraScript>().guiContainer = guiContainer;
		Make("MissileIcon", new Vector3(0.5f, 0, 0), true).AddComponent<HideMachineGui>();
		new GameObject("Title").AddComponent<GUIScrollar>();
	}

	/// <summary>
	/// Deactivating before any component is added means AddComponent skips Awake and OnEnable.
	/// Scripts on the object only wake when it is activated, or when a copy is made.
	/// </summary>
	static GameObject Make(string name, Vector3 position, bool active) {
		GameObject made = new GameObject(name);
		made.SetActive(active);
		made.transform.position = position;
		return made;
	}

	/// <summary>
	/// A prefab is an inactive object; its copies are active.
	/// </summary>
	static GameObject Prefab(string name, string tag, float radius) {
		// Because the prefab stays inactive, Host.Step skips its scripts and
		// FindGameObjectsWithTag ignores it. State therefore counts only the live copies.
		GameObject prefab = Make(name, Vector3.zero, false);
		prefab.tag = tag;
		if (radius > 0) prefab.AddComponent<SphereCollider>().radius = radius;
		return prefab;
	}

	static Transform Child(GameObject parent, string name, Vector3 offset) {
		Transform child = new GameObject(name).transform;
		// The parent is set first, so the world position set on the next line is stored relative
		// to the parent's current position and rotation.
		child.parent = parent.transform;
		child.position = parent.transform.position + offset;
		return child;
	}

	static UILabel Label(string name) {
		return new GameObject(name).AddComponent<UILabel>();
	}

	/// <summary>
	/// An enemy spawn point ahead of the jet, facing it.
	/// </summary>
	static Transform SpawnPoint(float x) {
		Transform point = Make("SpawnPoint", new Vector3(x, 1.5f, 8), true).transform;
		// Turning 180° about y points the local forward (0, 0, 1) at (0, 0, -1), toward the jets
		// at z -11.
		point.rotation = Quaternion.Euler(0, 180, 0);
		return point;
	}
}
