// The start: plays the game through the engine stand-in as a player would, from an empty save, and prints
// what the game shows as it happens.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	static readonly Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
	static readonly Dictionary<GameObject, string> texts = new Dictionary<GameObject, string>();
	static int scene = -1;

	static void Main()
	{
		Scenes.Register();
		Scenes.afterFrame = Watch;
		Application.LoadLevel(2);
		Scenes.Run(0.1f);
		Click("left");
		Click("select");
		Click("right");
		Click("select");
		Click("level2");
		Click("level1");
		Scenes.Run(13f);
		Say("holds the Vertical axis");
		Input.SetAxis("Vertical", 1f);
		Scenes.Run(3f);
		Input.SetAxis("Vertical", 0f);
		Say("saved: cash " + PlayerPrefs.GetInt("myCash") + ", LevelOpen " + PlayerPrefs.GetInt("LevelOpen"));
		Click("success/next");
		Scenes.Run(13f);
		Click("controllers/pause");
		Scenes.Run(1f);
		Click("paused/Resume");
		Scenes.Run(30f);
	}

	static void Say(string what) { Console.WriteLine("> " + what); }

	static void Click(string name)
	{
		Say("clicks " + name);
		Scenes.Click(GameObject.Find(name));
	}

	/// <summary>Prints each object that shows or hides and each text that changes since the last frame.</summary>
	static void Watch()
	{
		if (Application.loadedLevel != scene)
		{
			scene = Application.loadedLevel;
			shown.Clear();
			texts.Clear();
			Console.WriteLine("scene " + scene);
		}
		foreach (GameObject g in Engine.Objects)
		{
			if (shown.TryGetValue(g, out bool was) && was != g.activeSelf)
				Console.WriteLine("  " + Time.time.ToString("0.00") + (g.activeSelf ? " shows " : " hides ") + g.name);
			shown[g] = g.activeSelf;
			TextMesh text = g.GetComponent<TextMesh>();
			if (text && g.activeInHierarchy && (texts.TryGetValue(g, out string old) ? old : "") != text.text)
			{
				Console.WriteLine("  " + Time.time.ToString("0.00") + " " + g.name + ": " + text.text);
				texts[g] = text.text;
			}
		}
	}
}
