/*
 * Tests the vehicle-selection scene (level 2) and the level-selection scene (level 3). Each test
 * drives a scene with simulated clicks, key presses and frame runs, then checks shown objects,
 * texts, stored prefs and the loaded level. Prefs and platform are set before Load so the scene
 * sees them when it loads.
 */
using UnityEngine;
using Xunit;

/// <summary>Vehicle selection and level selection.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void VehiclesStepWithinOneToFiveAndALockedOneShowsItsPriceAndCannotBeSelected()
	{
		Load(2);
		Assert.Equal("0", Scenes.Find("cash").GetComponent<TextMesh>().text);
		// At the low end, "right" leaves bus at 1.
		Click("right");
		Assert.Equal(1, excavatorselectionscript.bus);
		Click("left");
		Assert.Equal(2, excavatorselectionscript.bus);
		Assert.True(Shown("vehicle2"));
		Assert.False(Shown("vehicle1"));
		Assert.True(Shown("locked"));
		Assert.True(Shown("cashbar"));
		Assert.Equal("500 $", Scenes.Find("price").GetComponent<TextMesh>().text);
		Assert.False(excavatorselectionscript.sel);
		// Cash is 0 and vehicle 2 costs 500, so select must not change the scene.
		Click("select");
		Assert.Equal(2, Application.loadedLevel);
		// From 2, three lefts reach 5 and the fourth is held at the upper bound.
		for (int i = 0; i < 4; i++)
			Click("left");
		Assert.Equal(5, excavatorselectionscript.bus);
		Assert.Equal("1500 $", Scenes.Find("price").GetComponent<TextMesh>().text);
		Click("right");
		Assert.Equal(4, excavatorselectionscript.bus);
		Assert.True(Shown("vehicle4"));
		Assert.False(Shown("vehicle5"));
	}

	[Fact]
	public void AVehicleUnlocksAtItsPriceAndSelectLoadsTheLevelSelection()
	{
		// 800 unlocks vehicle 3 but is below vehicle 4's 1000, so the test steps back right before
		// select.
		PlayerPrefs.SetInt("myCash", 800);
		Load(2);
		Click("left");
		Click("left");
		Assert.Equal(3, excavatorselectionscript.bus);
		Assert.False(Shown("locked"));
		Assert.True(excavatorselectionscript.sel);
		Click("left");
		Assert.Equal("1000 $", Scenes.Find("price").GetComponent<TextMesh>().text);
		Click("right");
		Click("select");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheFirstLevelOpensAndAClickOnAnOpenLevelSoundsShowsLoadingAndLoadsIt()
	{
		Load(3);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Scenes.Find("level1").GetComponent<BoxCollider>().enabled);
		Assert.False(Scenes.Find("level1").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Scenes.Find("level2").GetComponent<BoxCollider>().enabled);
		Assert.True(Scenes.Find("level2").GetComponent<SpriteRenderer>().enabled);
		// Level 2's collider is off, so this click neither loads a level nor plays a sound.
		Click("level2");
		Assert.Equal(3, Application.loadedLevel);
		Assert.DoesNotContain("plays click", Debug.messages);

		// The press over level1 plays the click and shows loading on the first frame; the level
		// loads only on the next frame.
		Input.SetMouse(Camera.main.WorldToScreenPoint(Scenes.Find("level1").transform.position), true);
		Scenes.Run(Scenes.FrameLength);
		Assert.Contains("plays click", Debug.messages);
		Assert.True(Shown("loading"));
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LevelOpenElevenReadsAsTenAndBackGoesToTheMenu()
	{
		// A stored 11 is clamped to 10 when the scene loads.
		PlayerPrefs.SetInt("LevelOpen", 11);
		Load(3);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Scenes.Find("level10").GetComponent<BoxCollider>().enabled);
		Click("back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void OnAndroidEscapeGoesOneSceneBackAndTheLevelSelectionAsksForTheExitDialog()
	{
		Application.platform = RuntimePlatform.Android;
		Load(3);
		Assert.Contains("Android: com.unity.exitdialog.MainActivity.CreateExitDialog", Debug.messages);
		// Each Escape is given two frames, stepping from scene 3 to 2 and then to 1.
		Input.SetKey(KeyCode.Escape, false);
		Scenes.Run(2 * Scenes.FrameLength);
		Assert.Equal(2, Application.loadedLevel);
		Input.SetKey(KeyCode.Escape, false);
		Scenes.Run(2 * Scenes.FrameLength);
		Assert.Equal(1, Application.loadedLevel);
	}
}
