/*
 * Tests the excavator level, vehicle switching and braking, and bus selection, using scenes the
 * tests build themselves and load at the game's build indices. Excavator() wires the main camera
 * with a VehicleController holding three driven excavators and an undriven dumper. It also adds a
 * CameraFollow aimed at excavator 1 with the dumper as the next target, and an excavatormovement
 * with a 3-second "Take 001" clip, its props and a joystick button. Tests then set the saved
 * "choice" or the static bus, click and run frames. They check what is shown, which object the
 * camera follows and which vehicle controllers are enabled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The excavator, vehicle activation and brakes, and bus selection.</summary>
public class ExcavatorTests : GameTest
{
	/// <summary>The excavator level: the excavator with its dig clip, the joystick, the sand, the vehicles
	/// (driven) and the dumper (not driven yet), and the main camera with VehicleController and CameraFollow.</summary>
	static void Excavator()
	{
		Camera cam = Scenes.MainCamera();
		// The listener starts off so the test can see the level's setup turn it on.
		cam.gameObject.AddComponent<AudioListener>().enabled = false;
		VehicleController vehicles = cam.gameObject.AddComponent<VehicleController>();
		// Excavators sit at x 0, 10 and 20 and the dumper at x 40, all at y -100; only the
		// excavators have CarController and Rotation enabled.
		vehicles.exc = Enumerable.Range(0, 3).Select(i => Vehicle("excavator" + i, i * 10f, true)).ToArray();
		vehicles.excavator1 = vehicles.exc[1];
		vehicles.dumper = Vehicle("dumper", 40f, false);
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
		follow.target = vehicles.excavator1.transform;
		follow.nextTarget = vehicles.dumper.transform;

		// The dig clip lasts 3 s, which sets when the dumper takes over in the first test.
		excavatormovement dig = Animated("excavator", 3f, "Take 001").gameObject.AddComponent<excavatormovement>();
		dig.hcamera = cam;
		dig.excavatorbody = Scenes.Make("arm");
		dig.excavatorinsand = Scenes.Make("sand in bucket", null, false);
		dig.sandindumper = Scenes.Make("sand in dumper", null, false);
		dig.sandpar = Scenes.Make("sand dust");
		dig.fillAgainTextMesh = Scenes.Make("fill again", null, false);
		dig.dumperArrow = Scenes.Make("dumper arrow", null, false);
		dig.joystick = Scenes.Button("joystick", 3f, -3f);
		// The joystick starts with joyForward, so the swap to joyReverse and back can be checked
		// by reference.
		dig.joystick.AddComponent<SpriteRenderer>().sprite = dig.joyForward = new Sprite();
		dig.joyReverse = new Sprite();
	}

	static GameObject Vehicle(string name, float x, bool driven)
	{
		// Vehicles start kinematic; the dumper test checks that taking over clears this.
		GameObject vehicle = Scenes.Make(name, null, true, x, -100f, 0f);
		vehicle.AddComponent<Rigidbody>().isKinematic = true;
		vehicle.AddComponent<CarController>().enabled = driven;
		vehicle.AddComponent<Rotation>().enabled = driven;
		return vehicle;
	}

	static VehicleController Vehicles() { return Camera.main.GetComponent<VehicleController>(); }

	static excavatormovement Dig() { return Scenes.Find("excavator").GetComponent<excavatormovement>(); }

	[Fact]
	public void AClickDigsAndWhenTheClipEndsTheDumperTakesOver()
	{
		// choice 1 is saved before loading so the level reads it during setup.
		PlayerPrefs.SetInt("choice", 1);
		Load(4, Excavator);
		excavatormovement dig = Dig();
		Assert.False(dig.sandpar.activeSelf);
		// The first click starts the clip and flips the joystick sprite.
		Click("joystick");
		Assert.True(dig.animation.IsPlaying("Take 001"));
		Assert.Same(dig.joyReverse, dig.joystick.GetComponent<SpriteRenderer>().sprite);
		Quaternion arm = dig.excavatorbody.transform.rotation;
		Scenes.Run(0.5f);
		Assert.NotEqual(arm, dig.excavatorbody.transform.rotation);
		Click("joystick");
		// 0.5 s plus 2.5 s reaches the clip's 3-second end despite the second click. Then the sand
		// shows in the dumper and the dumper arrow appears, while the joystick and the fill-again
		// text stay hidden.
		Scenes.Run(2.5f);
		Assert.True(dig.sandindumper.activeSelf);
		Assert.True(dig.dumperArrow.activeSelf);
		Assert.False(dig.joystick.activeSelf || dig.fillAgainTextMesh.activeSelf);

		GameObject dumper = Vehicles().dumper;
		// Control passes to the dumper: the camera follows it, its CarController and Rotation are
		// on, it is no longer kinematic, and excavator 1's scripts are off.
		Assert.Same(dumper.transform, Camera.main.GetComponent<CameraFollow>().target);
		Assert.True(dumper.GetComponent<CarController>().enabled && dumper.GetComponent<Rotation>().enabled);
		Assert.False(dumper.rigidbody.isKinematic);
		Assert.False(Vehicles().exc[1].GetComponent<CarController>().enabled || Vehicles().exc[1].GetComponent<Rotation>().enabled);
		Input.SetAxis("Vertical", 1f);
		Scenes.Run(0.5f);
		// At about 20 units per second, as in the driving test, 0.5 s of throttle moves the dumper
		// about 10 along z.
		Assert.InRange(dumper.transform.position.z, 9f, 11f);
	}

	[Fact]
	public void WithNoPicksToMakeTheFillAgainTextShowsInstead()
	{
		// On build index 2, the clip's end brings back the joystick with its forward sprite and
		// shows the fill-again text instead of the dumper arrow.
		Load(2, Excavator);
		excavatormovement dig = Dig();
		Click("joystick");
		Scenes.Run(3f);
		Assert.True(dig.fillAgainTextMesh.activeSelf);
		Assert.True(dig.joystick.activeSelf);
		Assert.Same(dig.joyForward, dig.joystick.GetComponent<SpriteRenderer>().sprite);
		Assert.False(dig.dumperArrow.activeSelf);
	}

	[Fact]
	public void OnlyTheChosenVehicleStaysAndBrakesStopTheExcavatorAndTheDumper()
	{
		PlayerPrefs.SetInt("choice", 2);
		Load(4, Excavator);
		VehicleController vehicles = Vehicles();
		// With choice 2, only the third excavator stays shown, and the level turns the listener
		// on.
		Assert.Equal(new[] { false, false, true }, vehicles.exc.Select(v => v.activeSelf));
		Assert.True(vehicles.GetComponent<AudioListener>().enabled);

		// The choice hid excavator1, so it is shown again and both vehicles are made drivable
		// before braking.
		vehicles.excavator1.SetActive(true);
		foreach (GameObject vehicle in new[] { vehicles.excavator1, vehicles.dumper })
		{
			vehicle.rigidbody.isKinematic = false;
			vehicle.GetComponent<CarController>().enabled = true;
		}
		Input.SetAxis("Vertical", 1f);
		Scenes.Run(0.1f);
		Input.SetAxis("Vertical", 0f);
		// After ApplyBreaks(true) with the throttle released, the dumper keeps its position and
		// excavator 1 has no velocity.
		vehicles.ApplyBreaks(true);
		Vector3 stopped = vehicles.dumper.transform.position;
		Scenes.Run(0.1f);
		Assert.Equal(stopped, vehicles.dumper.transform.position);
		Assert.Equal(Vector3.zero, vehicles.excavator1.rigidbody.velocity);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void WhileVehicleOneIsChosenBusOneShowsAndTheCameraFollowsIt(int chosen)
	{
		Camera cam = Scenes.MainCamera();
		CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
		follow.target = Scenes.Make("road").transform;
		busselection buses = Scenes.Make("buses").AddComponent<busselection>();
		buses.bus1 = Scenes.Make("bus1", null, false, 5f, 0f, 0f);
		buses.bus2 = Scenes.Make("bus2", null, true, 9f, 0f, 0f);
		buses.bus1.tag = buses.bus2.tag = "Player";
		// busselection reads the static bus choice; bus1 starts hidden and bus2 shown, so either
		// result differs from the start.
		excavatorselectionscript.bus = chosen;
		Scenes.Run(2 * Scenes.FrameLength);
		Assert.Equal(chosen == 1, buses.bus1.activeSelf);
		Assert.Equal(chosen != 1, buses.bus2.activeSelf);
		// Only choice 1 points the camera at bus1; otherwise it keeps following the road, and its
		// x matches the target's.
		Assert.Equal(chosen == 1 ? "bus1" : "road", follow.target.name);
		Assert.Equal(follow.target.position.x, cam.transform.position.x);
	}
}
