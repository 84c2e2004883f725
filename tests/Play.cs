using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh save and plays through the example's scenes; the engine's state
/// is global, as Unity's is, so the tests run one at a time.
/// </summary>
public abstract class Play {
	protected Play () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		CheckPointController.Reset ();
		Fail.failplayonce = false;
		UIManager.Externalload = UIManager.DefaultPage.None;
	}

	protected static void Load (string scene) {
		SceneManager.LoadScene (scene);
		Host.Run (Host.Step);
	}

	/// <summary>
	/// What the scripts print (sounds, ads) while the action runs.
	/// </summary>
	protected static string Printed (Action action) {
		var old = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try { action (); } finally { Console.SetOut (old); }
		return output.ToString ();
	}

	protected static void Click (string name, string method, object arg = null) {
		Scenes.Click (name, method, arg);
		Host.Run (Host.Step);
	}

	protected static void Enter (string name) {
		Scenes.Enter (name);
		Host.Run (Host.Step);
	}

	protected static void Wait (float seconds) { Host.Run (seconds); }

	protected static void Level (int n) {
		GameManager.selectedlevel = n;
		Load ("Level " + n);
	}

	protected static string Scene { get { return SceneManager.GetActiveScene ().name; } }
	protected static GameObject Get (string name) { return Scenes.Any (name); }
	protected static bool Shown (string name) { return Get (name).activeInHierarchy; }
}
