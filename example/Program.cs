// The start: loads "Menu", then turns each line typed on standard input into what the host would
// deliver (see README), runs at least one frame and prints the scene, its open pages, the coins and the volume.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Run loads the requested Menu scene before its frames, so this one frame builds it, wakes its
// scripts and runs their Start and first Update before the first status line.
Scenes.Register ();
SceneManager.LoadScene ("Menu");
Host.Run (Host.Step);
Status ();
string line;
while ((line = Console.ReadLine ()) != null) {
	var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	// Every command but wait is followed by one frame, so its effects, such as a page switch or a
	// scene load, show in the status line printed after it.
	float seconds = Host.Step;
	switch (w[0]) {
	case "click": Scenes.Click (w[1], w[2], w.Length > 3 ? int.Parse (w[3]) : null); break;
	case "enter": Scenes.Enter (w[1]); break;
	case "key": Host.Press (Enum.Parse<KeyCode> (w[1])); break;
	case "wait": seconds = float.Parse (w[1]); break;
	case "show": Show (w[1]); break;
	// GetString with a null default gives null when the key holds an int, so the ?? falls back to
	// GetInt; a key set with SetInt to 5 prints 5.
	case "prefs": Console.WriteLine (w[1] + " = " + (PlayerPrefs.HasKey (w[1]) ? PlayerPrefs.GetString (w[1], null) ?? PlayerPrefs.GetInt (w[1]).ToString () : "(none)")); break;
	default: Console.WriteLine ("commands: click OBJECT METHOD [INT], enter OBJECT, key Escape, wait SECONDS, show OBJECT, prefs KEY"); break;
	}
	Host.Run (seconds);
	Status ();
}

static void Status () {
	var ui = UIManager.Instance;
	// Pages are the public GameObject fields of UIManager whose object is itself active; with no
	// live UIManager the list is empty.
	var pages = ui ? typeof (UIManager).GetFields ().Where (f => f.GetValue (ui) is GameObject g && g.activeSelf).Select (f => f.Name) : Enumerable.Empty<string> ();
	Console.WriteLine ("> scene " + SceneManager.GetActiveScene ().name + " | pages " + string.Join (",", pages) + " | coins " + GameManager.SavedCoins + " | volume " + AudioListener.volume);
}

static void Show (string name) {
	var g = Scenes.Any (name);
	if (g == null) { Console.WriteLine ("no object " + name); return; }
	string s = name + ": active " + g.activeInHierarchy + ", position " + g.transform.position + ", angles " + g.transform.eulerAngles;
	if (g.GetComponent<Text> () is Text t) s += ", text \"" + t.text + "\"";
	if (g.GetComponent<Button> () is Button b) s += ", interactable " + b.interactable;
	if (g.GetComponent<Image> () is Image i) s += ", alpha " + i.color.a.ToString ("F2");
	Console.WriteLine (s);
}
