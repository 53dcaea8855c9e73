using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start, from a fresh install, and reads what it printed.
/// </summary>
public class Play {
	StringWriter screen = new StringWriter ();

	public Play () {
		Console.SetOut (screen);
		PlayerPrefs.DeleteAll ();
	}

	protected string Printed { get { return screen.ToString (); } }

	protected static void Open (params string[] commands) {
		Program.Open ();
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	/// <summary>
	/// Opens the level from the level select screen with every level unlocked.
	/// </summary>
	protected static void OpenLevel (int level) {
		PlayerPrefs.SetInt ("LevelSelectScreen", 1);
		PlayerPrefs.SetInt ("LeveltoUnlock", 9);
		Open ("click L" + level + "Button");
	}

	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static GameObject Named (string name) {
		return Engine.Objects.First (o => o.name == name);
	}

	/// <summary>
	/// Whether transform looks along way.
	/// </summary>
	protected static bool Faces (Transform transform, Vector3 way) {
		return Vector3.Distance (transform.forward * way.magnitude, way) < 0.01f;
	}
}
