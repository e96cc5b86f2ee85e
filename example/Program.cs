/*
 * Runs the game's scripts from the console: Main loads a scene (Mainmenu by default) and then
 * hands each input line to Do, printing Screen after each. Load hooks Build into the engine so
 * that SceneManager.LoadScene, after emptying the scene, calls back here to create its objects. Do
 * treats wait, kill, health and ammo as commands and any other word as a button click, and every
 * command ends with one frame.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds each scene's objects, runs the frames and takes typed commands.
/// </summary>
public class Program {
	static void Main (string[] args) {
		Load (args.Length > 0 ? args[0] : "Mainmenu");
		Console.WriteLine (Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Do (line);
			Console.WriteLine (Screen ());
		}
	}

	/// <summary>Loads the scene and runs one frame.</summary>
	public static void Load (string scene) {
		// Must be set before LoadScene, which calls Engine.Build.
		Engine.Build = Build;
		SceneManager.LoadScene (scene);
		Engine.Run (Engine.Frame);
	}

	/// <summary>Carries out one typed command, then runs one frame.</summary>
	public static void Do (string line) {
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		if (words[0] == "wait") {
			// The frame after the command adds 0.02 more, so wait 19.9 advances Now by 19.92; a
			// missing number makes Parse throw.
			Engine.Run (decimal.Parse (rest, CultureInfo.InvariantCulture));
		} else if (words[0] == "kill") {
			MYGameManger.Enmey_killed++;
			Click ("update_enmeyKilled");
		} else if (words[0] == "health") {
			MYGameManger.Health_status = rest;
		} else if (words[0] == "ammo") {
			MYGameManger.Aimmo_status = rest;
		} else {
			Click (words[0]);
		}
		Engine.Run (Engine.Frame);
	}

	/// <summary>As a button's click does.</summary>
	static void Click (string method) {
		foreach (GameObject g in Engine.Scene.ToArray ()) {
			if (!g.activeSelf) continue;
			foreach (Component c in g.components.ToArray ()) {
				// Only public methods without parameters match. Every component that has one is
				// called, and a word no component knows does nothing.
				MethodInfo m = c.GetType ().GetMethod (method, Type.EmptyTypes);
				if (m != null) m.Invoke (c, null);
			}
		}
	}

	public static string Screen () {
		string screen = "== " + Application.loadedLevelName + "  time " + Engine.Now + "\nactive:";
		string texts = "";
		foreach (GameObject g in Engine.Scene) {
			Text t = (Text)g.GetComponent (typeof (Text));
			if (t != null) texts += "\n  " + g.name + ": " + t.text;
			else if (g.activeSelf) screen += " " + g.name;
		}
		return screen + texts;
	}

	/// <summary>Any name but Mainmenu and LevelSelection is a level.</summary>
	public static void Build (string scene) {
		new GameObject ("SceneLoader").AddComponent<bl_SceneLoader> ();
		if (scene == "Mainmenu") new GameObject ("Mainmenu").AddComponent<MYmainmenu> ();
		if (scene == "Mainmenu" || scene == "LevelSelection") return;
		new GameObject ("AD").AddComponent<AD> ();
		MYGameManger manager = new GameObject ("GameManager").AddComponent<MYGameManger> ();
		manager.Total_Number_of_emeny = 3;
		manager.repeatTime = 20;
		// Each public field ending in _Screen gets an object named after the field, and each Text
		// field gets one carrying a Text, so they have the names that Screen and the tests look
		// up.
		foreach (FieldInfo f in typeof (MYGameManger).GetFields ()) {
			if (f.Name.EndsWith ("_Screen")) f.SetValue (manager, new GameObject (f.Name));
			if (f.FieldType == typeof (Text)) f.SetValue (manager, new GameObject (f.Name).AddComponent<Text> ());
		}
		// The enemy templates stay inactive, so they get no frames and Find can't see them;
		// AddComponent on them holds Awake back until activation.
		GameObject enmey = Inactive ("enmey"), enmey1 = Inactive ("enmey1");
		enmey.AddComponent<SelfDistroy> ();
		enmey1.AddComponent<SelfDistroy> ();
		manager.Enmey_Wave = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			manager.Enmey_Wave[i] = Inactive ("Enmey_Wave" + (i + 1));
			enmeyforgame wave = manager.Enmey_Wave[i].AddComponent<enmeyforgame> ();
			wave.enmey = enmey;
			wave.enmey1 = enmey1;
		}
	}

	static GameObject Inactive (string name) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		return g;
	}
}
