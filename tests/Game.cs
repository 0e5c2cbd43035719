using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a cleared world with no stored settings.
/// </summary>
public class Game {
	public Game() {
		Host.Clear();
		File.Delete("PlayerPrefs.txt");
	}

	/// <summary>
	/// The splash scene, then the Startup scene that it loads.
	/// </summary>
	protected static GameManager Startup() {
		Scenes.Splash();
		Commands.Run("wait 160");
		return GameManager.Instance;
	}

	/// <summary>
	/// A started round with no enemy waves, so that only the test's own enemies come.
	/// </summary>
	protected static GameManager Round() {
		GameManager manager = Startup();
		Run("GameStart");
		manager.EnemySpawner.StopEnemySpawner();
		return manager;
	}

	protected static string Run(params string[] commands) {
		string state = null;
		foreach (string command in commands) state = Commands.Run(command);
		return state;
	}
}
