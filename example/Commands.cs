// The start: plays the host's part, reading one command a line from standard input and answering
// each with a line of the game's state.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands {

	public static void Main() {
		Scenes.Splash();
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
	}

	/// <summary>
	/// Runs a GameManager handler by name, "set NAME VALUE", "keys K1,K2 N", "stick X Y N",
	/// "click X Y" or "wait N", and returns the state after it.
	/// </summary>
	public static string Run(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return State();
		GameManager manager = GameManager.Instance;
		try {
			if (words[0] == "wait") {
				Host.Step(int.Parse(words[1]));
			} else if (words[0] == "keys") {
				KeyCode[] keys = new KeyCode[words[1].Split(',').Length];
				for (int i = 0; i < keys.Length; i++) {
					if (!Enum.TryParse(words[1].Split(',')[i], out keys[i])) return "unknown key: " + words[1].Split(',')[i];
				}
				foreach (KeyCode key in keys) Host.Hold(key);
				Host.Step(int.Parse(words[2]));
				foreach (KeyCode key in keys) Host.Release(key);
			} else if (words[0] == "stick") {
				Host.Stick(float.Parse(words[1]), float.Parse(words[2]));
				Host.Step(int.Parse(words[3]));
				Host.Stick(0, 0);
			} else if (words[0] == "click") {
				Host.Click(float.Parse(words[1]), float.Parse(words[2]));
				Host.Step(1);
			} else if (words[0] == "set" && manager != null && typeof(GameManager).GetProperty(words[1]) != null) {
				PropertyInfo property = typeof(GameManager).GetProperty(words[1]);
				property.SetValue(manager, Convert.ChangeType(words[2], property.PropertyType));
			} else {
				MethodInfo handler = typeof(GameManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (handler == null || manager == null) return "unknown command: " + line;
				handler.Invoke(manager, null);
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			return "cannot read: " + line;
		}
		return State();
	}

	/// <summary>
	/// The visible screens, the six labels, the jet's position and what is alive.
	/// </summary>
	public static string State() {
		GameManager manager = GameManager.Instance;
		if (manager == null) return "splash";
		GameObject[] screens = { manager.MainMenuScreen, manager.CharacterSelectionScreen, manager.HUDScreen, manager.PauseScreen, manager.GameOverScreen };
		UILabel[] labels = { manager.MissileQuantityLb, manager.TotalEnemyKilledLb, manager.ScoreLb, manager.healthlb, manager.HighScoreLb, manager.GameOverScoreLb };
		return string.Join(",", screens.Where(screen => screen.activeSelf).Select(screen => screen.name))
			+ " | " + string.Join(" | ", labels.Select(label => label.text))
			+ " | jet " + (manager.PlayerTransform == null ? "-" : manager.PlayerTransform.position.ToString())
			+ " | enemies " + Count("enemy") + ", bullets " + (Count("PlayerBullet") + Count("EnemyBullet"))
			+ ", seekers " + Count("seeker") + ", pickups " + Count("MissilePickup");
	}

	static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}
}
