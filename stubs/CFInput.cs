// Stand-in for Control Freak's touch input: the joystick and buttons that the host sets.
using UnityEngine;

public static class CFInput {
	internal static Vector2 stick;
	internal static string pressed;

	/// <summary>
	/// The stick position on "Horizontal" or "Vertical", 0 when untouched.
	/// </summary>
	public static float GetAxis(string axisName) {
		return axisName == "Horizontal" ? stick.x : axisName == "Vertical" ? stick.y : 0;
	}

	public static bool GetButtonDown(string buttonName) {
		return pressed == buttonName;
	}
}
