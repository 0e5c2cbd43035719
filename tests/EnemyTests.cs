/*
 * Drives whole rounds through text commands and checks enemy planes: the spawner's waves, a
 * plane's flight and fire, how many player bullets kill one, how enemy bullets and rams drain the
 * jet's life, game over and restart, the kill zone and the shared health script. Most tests start
 * from Round, which stops the spawner, and place their own planes from the spawner's prefab, so
 * positions and timings are fixed. The state string that Run returns is then searched for object
 * counts and HUD text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : Game {
	/// <summary>
	/// Clones the spawner's enemy prefab turned 180 degrees about y, the facing every test here
	/// gives its planes.
	/// </summary>
	static Transform Enemy(GameManager manager, Vector3 position) {
		return (Transform)Object.Instantiate(manager.EnemySpawner.enemyprefeb, position, Quaternion.Euler(0, 180, 0));
	}

	[Fact]
	public void WavesComeFromTheSpawnPointsFromOneSecondUntilTheGameEnds() {
		Startup();
		// The 59-step and 2-step waits straddle the first wave: there must be no enemies at 59
		// steps and one to three by 61.
		Assert.Contains("enemies 0", Run("GameStart", "wait 59"));
		Run("wait 2");
		GameObject[] wave = GameObject.FindGameObjectsWithTag("enemy");
		Assert.InRange(wave.Length, 1, 3);
		// Both spawn points sit at x = ±0.4, to two decimal places; 180 steps later, planes must
		// be present from both.
		Assert.All(wave, enemy => Assert.Equal(0.4f, Math.Abs(enemy.transform.position.x), 2));
		Run("wait 180");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Select(enemy => enemy.transform.position.x).Distinct().Count());
		// After GameEnd, every plane left must be gone within 800 steps.
		Assert.Contains("enemies 0", Run("GameEnd", "wait 800"));
	}

	[Fact]
	public void PlaneFliesAtTheJetFiresAndIsRemoved() {
		GameManager manager = Round();
		// Thirty steps of right stick put the jet off to the side before the plane appears at x =
		// -0.4.
		Run("stick 1 0 30");
		Transform enemy = Enemy(manager, new Vector3(-0.4f, 1.5f, 8));
		// The plane fires its pair within one step of appearing and no more during the next 181
		// steps.
		Assert.Contains("bullets 2", Run("wait 1"));
		Run("wait 59");
		// Sixty steps in, the plane has come from z = 8 to about 3, dropped from y = 1.5 and
		// banked 10 degrees about z.
		Assert.InRange(enemy.position.z, 2.5f, 3.5f);
		Assert.InRange(enemy.position.y, 1.1f, 1.4f);
		Assert.Equal(10, enemy.eulerAngles.z, 1);
		Assert.Contains("bullets 2", Run("wait 122"));
		Run("wait 120");
		// Unity's overloaded == makes a destroyed object equal null, which is how removal is
		// checked throughout.
		Assert.True(enemy == null);
	}

	[Fact]
	public void TwoBulletsKillAPlane() {
		GameManager manager = Round();
		Transform enemy = Enemy(manager, new Vector3(0.2f, 1.1f, 15));
		// Sixteen steps with canShoot on fire one pair; only one bullet is expected to strike the
		// plane at x = 0.2, which smokes but lives and scores nothing.
		Run("set canShoot true", "wait 16", "set canShoot false", "wait 110");
		Assert.NotNull(GameObject.Find("Smoke(Clone)"));
		Assert.Contains("Score : 0 |", Run("set canShoot true", "wait 90"));
		Assert.True(enemy == null);
		// The kill shows in the HUD one step after the plane is gone.
		Assert.Contains("Enemy : 1 | Score : 1 |", Run("wait 1"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.NotNull(GameObject.Find("Shockwave(Clone)"));
	}

	[Fact]
	public void HitsCostLifeAndTheLastEndsTheGame() {
		GameManager manager = Round();
		Vector3 jet = manager.PlayerTransform.position;
		Transform bullet = manager.EnemySpawner.enemyprefeb.gameObject.GetComponent<EnemyController>().EnemyBullet;
		Object.Instantiate(bullet, jet, Quaternion.identity);
		// An enemy bullet placed on the jet costs 10% of life, and a plane rammed into it costs 5%
		// more.
		Assert.Contains("Life : 90%", Run("wait 2"));
		Enemy(manager, jet);
		Assert.Contains("Life : 85%", Run("wait 2"));
		// Life at 10 makes the next 10% hit the last one; the score of 7 is what the high score
		// must become.
		Run("wait 10", "set Score 7", "set PlayerLife 10");
		Object.Instantiate(bullet, jet, Quaternion.identity);
		Run("wait 1");
		Assert.False(manager.Jet1.GetComponentsInChildren<Renderer>()[0].enabled);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// The game-over screen must not appear within 87 steps of the hit but must by 92, while
		// the jet's first renderer is hidden at once.
		Assert.DoesNotContain("GameOverScreen", Run("wait 86"));
		string over = Run("wait 5");
		Assert.StartsWith("MainMenuScreen,GameOverScreen |", over);
		// The high score shows one step after the screen opens and is saved under HighScore.
		Assert.Contains("High Score : 7", Run("wait 1"));
		Assert.False(manager.Jet1.activeSelf || manager.Terrainobj.activeSelf);
		Assert.Equal(7, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void RestartAfterGameOverStartsAFreshRoundAndKeepsTheHigherScore() {
		GameManager manager = Round();
		Assert.Contains("GameOverScreen", Run("set Score 7", "set PlayerLife 0", "wait 100"));
		string state = Run("OpenMainMenuScreen", "OpenCharacterSelectionScreeen", "GameStart", "set Score 3", "wait 2");
		manager.EnemySpawner.StopEnemySpawner();
		// Missiles, kills, score and life start fresh, but the earlier high score of 7 remains,
		// and ending on 3 does not lower it.
		Assert.Contains("Missile : 3 | Enemy : 0 | Score : 3 | Life : 100% | High Score : 7", state);
		Assert.True(manager.Jet1.GetComponentsInChildren<Renderer>()[0].enabled);
		Assert.StartsWith("CharacterSelectionScreen,HUDScreen |", Run("wait 200"));
		Assert.Contains("High Score : 7", Run("set PlayerLife 0", "wait 100"));
	}

	[Fact]
	public void KillZoneRemovesEnemiesAndCountsEveryCollision() {
		GameManager manager = Round();
		Vector3 zone = GameObject.Find("EnemyDestroyer").transform.position;
		Enemy(manager, zone);
		// A plane and a missile pickup are both put on the EnemyDestroyer; each collision adds one
		// to the Enemy counter, giving 2, yet only the plane is removed.
		Object.Instantiate(manager.MissileSpawner.Missile, zone, Quaternion.identity);
		string state = Run("wait 1");
		Assert.Contains("Enemy : 2 |", state);
		Assert.Contains("enemies 0", state);
		Assert.Contains("pickups 1", state);
	}

	[Fact]
	public void SharedHealthScriptTakesHitsByTagAndExplodes() {
		// The inactive Blast object serves as the explosion prefab; its clone is found by name
		// once the enemy dies.
		GameObject explosion = new GameObject("Blast");
		explosion.SetActive(false);
		HealthScript enemy = Body("enemy", new Vector3(0, 0, 0));
		HealthScript player = Body("Player", new Vector3(5, 0, 0));
		enemy.explosionPrefab = explosion;
		// A PlayerBullet takes 10 health from an enemy body, and a seeker finishes it.
		Hit("PlayerBullet", enemy);
		Assert.Equal(90, enemy.health);
		Hit("seeker", enemy);
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		// An EnemyBullet is removed on striking the player and takes 50 health; a second one
		// destroys the player.
		Assert.True(Hit("EnemyBullet", player) == null);
		Assert.Equal(50, player.health);
		Hit("EnemyBullet", player);
		Assert.True(player == null);
	}

	/// <summary>
	/// Body and Hit give each object a default sphere collider at the same spot, so the next step's
	/// physics reports them as touching.
	/// </summary>
	static HealthScript Body(string tag, Vector3 position) {
		GameObject body = new GameObject(tag);
		body.tag = tag;
		body.transform.position = position;
		body.AddComponent<SphereCollider>();
		return body.AddComponent<HealthScript>();
	}

	/// <summary>
	/// Returns the hitter so that the caller can check whether it was destroyed on impact.
	/// </summary>
	static GameObject Hit(string tag, HealthScript target) {
		GameObject hitter = new GameObject(tag);
		hitter.tag = tag;
		hitter.transform.position = target.transform.position;
		hitter.AddComponent<SphereCollider>();
		Run("wait 1");
		return hitter;
	}
}
