using UnityEngine;
using Xunit;

// The scripts share statics, as in a real game: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine with the game's scenes registered and its choices at their start.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		AdMob.shows = AdNetwork.shows = 0;
		excavatorselectionscript.bus = PersonSelection.bus = 1;
		TimeController.isGamePaused = TimeController.isTimeOver = false;
	}

	protected static void Load(int level)
	{
		Application.LoadLevel(level);
		Scenes.Run(Scenes.FrameLength);
	}

	/// <summary>Clicks the shown object found by its name or its "parent/name" path.</summary>
	protected static void Click(string path) { Scenes.Click(GameObject.Find(path)); }

	/// <summary>Loads a scene of the test's own at this build index.</summary>
	protected static void Load(int level, System.Action build)
	{
		Engine.AddScene(level, "test", build);
		Load(level);
	}

	/// <summary>An object with an Animation holding these clips, each this many seconds long.</summary>
	protected static Animation Animated(string name, float length, params string[] clips)
	{
		Animation animation = Scenes.Make(name).AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(clip, length);
		return animation;
	}

	protected static bool Shown(string name) { return Scenes.Find(name).activeInHierarchy; }
}
