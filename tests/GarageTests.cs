/*
 * Tests the garage missions, the simple parking snap and the bike's finish triggers. Garage()
 * builds the car with Detection2 and every object it toggles, eight trigger boxes and seven snap
 * spots. Enter teleports the car into one trigger, runs the frame that meets it and records that
 * time, so At and SucceedsAt measure each mission from the moment of entry. Snapped checks where
 * the car landed, and each mission test steps through its timeline, checking animations, shown
 * objects and the success dialog. Bike loads a scene at a given build index, and Ride meets its
 * triggers by teleporting onto them.
 */
using UnityEngine;
using Xunit;

/// <summary>The bike finish, garage missions and parking snap.</summary>
public class GarageTests : GameTest
{
	/// <summary>
	/// Each of the first seven triggers has a spot with the same number; Doors has none.
	/// </summary>
	static readonly string[] triggers = { "Parking1", "Parking2", "Parking3", "Parking4", "Parking5", "Parking6", "Parking7", "Doors" };
	/// <summary>
	/// Garage sets this and every check reads it, so each test builds the garage before using it.
	/// </summary>
	Detection2 car;
	/// <summary>
	/// Time.time at the frame that met the trigger; At counts from it.
	/// </summary>
	float entered;

	/// <summary>The garage: the car with Detection2, its triggers and the spots they snap to, the mechanic,
	/// the board, tyres, doors, smoke and water, the car camera and the main camera (off) with the dialogs.</summary>
	void Garage()
	{
		Camera main = Scenes.MainCamera();
		Scenes.Dialogs(main);
		// The main camera starts hidden so the parking test can see it brought back.
		main.gameObject.SetActive(false);
		// The car starts at height 2, the "own height" that Snapped expects when a spot keeps it.
		GameObject body = Scenes.Make("car", null, true, 0f, 2f, 50f);
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		car = body.AddComponent<Detection2>();
		car.mainCamera = main.gameObject;
		car.carCamera = Scenes.Make("car camera");
		car.carCamera.AddComponent<Camera>();
		car.controls = Scenes.Find("controls");
		car.arrow = Scenes.Make("arrow");
		car.destination = Scenes.Make("destination");
		car.colliders = Scenes.Make("colliders");
		car.smoke = Scenes.Make("smoke", null, false);
		car.waterfall = Scenes.Make("waterfall", null, false);
		car.waterfall2 = Scenes.Make("waterfall2", null, false);
		car.dcar = Scenes.Make("dirty body", body);
		car.dumycar = Scenes.Make("clean body", body, false);
		GameObject[] spots = new GameObject[7];
		for (int i = 0; i < triggers.Length; i++)
		{
			// Trigger i sits at x 20·i, y 2, z 100, and its spot sits at the same x, y 5, z 130,
			// turned 90° about y. A kept height therefore shows as y 2 and a snap to the spot as y
			// 5.
			Scenes.Make(triggers[i], null, true, 20f * i, 2f, 100f).AddComponent<BoxCollider>().isTrigger = true;
			if (i < 7)
			{
				spots[i] = Scenes.Make("spot" + (i + 1), null, true, 20f * i, 5f, 130f);
				spots[i].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			}
		}
		car.parkingRef = spots[0];
		car.ParkingRef1 = spots[1];
		car.parkingRef2 = spots[2];
		car.parkingref3 = spots[3];
		car.parkingref4 = spots[4];
		car.parkingref5 = spots[5];
		car.parkingref6 = spots[6];
		car.mechanic = Animated("mechanic", 1f, "walk", "repairing").gameObject;
		// The mechanic's Animation and walk script start off; the repair mission turns them on.
		car.mechanic.GetComponent<Animation>().enabled = false;
		CharterScript walk = car.mechanic.AddComponent<CharterScript>();
		walk.enabled = false;
		// The single waypoint is at (10, 0, 0), where the repair test expects the mechanic to
		// stop.
		walk.points = new[] { Scenes.Make("bonnet side", null, true, 10f, 0f, 0f).transform };
		car.bonat = Animated("bonnet", 1f, "Down2").gameObject;
		car.board = Animated("board", 1f, "BoardUp1").gameObject;
		car.tire1 = Animated("tire1", 1f, "tirenew").gameObject;
		car.tire2 = Animated("tire2", 1f, "tirenew2").gameObject;
		car.door1 = Animated("door1", 1f, "Door1", "Door1_1").gameObject;
		car.door2 = Animated("door2", 1f, "Door2", "Door2_1").gameObject;
		car.rotation1 = Scenes.Make("new tyre 1");
		car.rotation1.AddComponent<rotationtires>().enabled = false;
		car.rotation2 = Scenes.Make("new tyre 2");
		car.rotation2.AddComponent<rotationtires>().enabled = false;
	}

	/// <summary>Builds the garage, puts the car on the trigger and lets the frame that meets it pass.</summary>
	void Enter(string trigger)
	{
		Garage();
		// The first frame lets the scripts start before the car moves; the second frame meets the
		// trigger.
		Scenes.Run(Scenes.FrameLength);
		car.transform.position = Scenes.Find(trigger).transform.position;
		Scenes.Run(Scenes.FrameLength);
		entered = Time.time;
		// Once met, the trigger object is hidden.
		Assert.False(Shown(trigger));
	}

	/// <summary>Plays on until so many seconds after the trigger.</summary>
	void At(float seconds) { Scenes.Run(entered + seconds - Time.time); }

	void SucceedsAt(float seconds)
	{
		// The success dialog must still be hidden 0.1 s before the given time and shown 0.1 s
		// after it, with the controls hidden.
		At(seconds - 0.1f);
		Assert.False(Shown("success"));
		At(seconds + 0.1f);
		Assert.True(Shown("success"));
		Assert.False(car.controls.activeSelf);
	}

	void Snapped(string spot, bool ownHeight)
	{
		Transform to = Scenes.Find(spot).transform;
		// The car takes the spot's x, z and rotation; y stays at its own 2 when ownHeight is set
		// and otherwise becomes the spot's 5. The car is left kinematic.
		Assert.Equal(new Vector3(to.position.x, ownHeight ? 2f : to.position.y, to.position.z), car.transform.position);
		Assert.Equal(to.rotation, car.transform.rotation);
		Assert.True(car.rigidbody.isKinematic);
	}

	[Theory]
	[InlineData("Parking1", "spot1")]
	[InlineData("Parking3", "spot3")]
	public void ParkingSnapsAtItsOwnHeightFreezesThenReleasesAndSucceedsAfterFourSeconds(string trigger, string spot)
	{
		Enter(trigger);
		Snapped(spot, true);
		Assert.False(car.arrow.activeSelf || car.destination.activeSelf);
		// 1.1 s after entry the car is free again, and the view has moved from the car camera to
		// the main one.
		At(1.1f);
		Assert.False(car.rigidbody.isKinematic);
		Assert.True(car.mainCamera.activeSelf && car.mainCamera.GetComponent<Camera>().enabled);
		Assert.False(car.carCamera.activeSelf);
		SucceedsAt(4f);
	}

	[Fact]
	public void RepairTheMechanicWalksThenRepairsAndTheDialogComesAfter18Point4Seconds()
	{
		Enter("Parking2");
		// Repair snaps to the spot's height; by 11.5 s the mechanic has walked to the bonnet side
		// and is repairing, while the car stays frozen.
		Snapped("spot2", false);
		At(1.1f);
		Assert.True(car.mechanic.animation.IsPlaying("walk"));
		Assert.True(car.mechanic.GetComponent<CharterScript>().enabled);
		At(11.5f);
		Assert.Equal(new Vector3(10f, 0f, 0f), car.mechanic.transform.position);
		Assert.True(car.mechanic.animation.IsPlaying("repairing"));
		Assert.False(car.mechanic.GetComponent<CharterScript>().enabled);
		Assert.True(car.rigidbody.isKinematic);
		SucceedsAt(18.4f);
	}

	[Fact]
	public void BoardingRaisesTheBoardAndNeverSucceeds()
	{
		// Boarding leaves the arrow and destination shown; at 2.1 s the board rises, the colliders
		// hide and the car is freed, and by 4.1 s the colliders are back.
		Enter("Parking4");
		Snapped("spot4", false);
		Assert.True(car.arrow.activeSelf && car.destination.activeSelf);
		At(2.1f);
		Assert.True(car.board.animation.IsPlaying("BoardUp1"));
		Assert.False(car.colliders.activeSelf || car.rigidbody.isKinematic);
		At(4.1f);
		Assert.True(car.colliders.activeSelf);
		// Even 30 s after entry, no success dialog opens.
		At(30f);
		Assert.False(Shown("success"));
	}

	[Fact]
	public void TyreChangeFitsAndSpinsTheNewTyresAndSucceedsAfter15Seconds()
	{
		Enter("Parking5");
		Snapped("spot5", false);
		// At 4.1 s only the first tyre is being fitted; at 6.1 s the second starts and the first
		// new tyre spins, its rotation changing by 8.1 s.
		At(4.1f);
		Assert.True(car.tire1.animation.IsPlaying("tirenew"));
		Assert.False(car.rotation1.GetComponent<rotationtires>().enabled);
		At(6.1f);
		Assert.True(car.tire2.animation.IsPlaying("tirenew2"));
		Assert.True(car.rotation1.GetComponent<rotationtires>().enabled);
		Quaternion before = car.rotation1.transform.rotation;
		At(8.1f);
		Assert.NotEqual(before, car.rotation1.transform.rotation);
		Assert.True(car.rotation2.GetComponent<rotationtires>().enabled);
		SucceedsAt(15f);
	}

	[Fact]
	public void PaintOpensTheDoorsRunsTheSmokeFiveSecondsAndSucceedsAfter12Seconds()
	{
		Enter("Parking6");
		Snapped("spot6", false);
		// The _1 door clips play by 1.1 s, smoke runs from 2.1 to 7.1 s, and after that the plain
		// door clips play.
		At(1.1f);
		Assert.True(car.door1.animation.IsPlaying("Door1_1") && car.door2.animation.IsPlaying("Door2_1"));
		At(2.1f);
		Assert.True(car.smoke.activeSelf);
		At(7.1f);
		Assert.False(car.smoke.activeSelf);
		Assert.True(car.door1.animation.IsPlaying("Door1") && car.door2.animation.IsPlaying("Door2"));
		SucceedsAt(12f);
	}

	[Fact]
	public void WashRunsTheWaterThenSwapsInTheCleanBodyAndSucceedsAfter8Seconds()
	{
		Enter("Parking7");
		Snapped("spot7", false);
		// Water runs by 1.1 s; by 3.1 s it has stopped and the dirty body has been swapped for the
		// clean one.
		At(1.1f);
		Assert.True(car.waterfall.activeSelf && car.waterfall2.activeSelf);
		At(3.1f);
		Assert.False(car.waterfall.activeSelf || car.waterfall2.activeSelf || car.dcar.activeSelf);
		Assert.True(car.dumycar.activeSelf);
		SucceedsAt(8f);
	}

	[Fact]
	public void TheDoorsTriggerOpensTheDoorsWithoutMovingTheCar()
	{
		Enter("Doors");
		// The Doors trigger has no spot, so the car stays where it was put, and the doors' clips
		// play on the next frame.
		Assert.Equal(Scenes.Find("Doors").transform.position, car.transform.position);
		Scenes.Run(Scenes.FrameLength);
		Assert.True(car.door1.animation.IsPlaying("Door1") && car.door2.animation.IsPlaying("Door2"));
	}

	[Fact]
	public void ACarAboveParkingSnapsOnceAtItsOwnHeightAndShowsParking()
	{
		// The road box, 10 wide and 10 deep at y -5, lies under the car's start at the origin; the
		// Parking box lies under x 50.
		Scenes.Make("road", null, true, 0f, -5f, 0f).AddComponent<BoxCollider>().size = new Vector3(10f, 1f, 10f);
		Scenes.Make("Parking", null, true, 50f, -5f, 0f).AddComponent<BoxCollider>();
		Detection car = Scenes.Make("car").AddComponent<Detection>();
		car.gameObject.AddComponent<BoxCollider>();
		car.parking = Scenes.Make("parking", null, false);
		car.parkingRef = Scenes.Make("spot", null, true, 3f, 7f, 4f);
		car.parkingRef.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Scenes.Run(Scenes.FrameLength);
		// Over the road, nothing changes.
		Assert.Equal(Vector3.zero, car.transform.position);
		Assert.False(car.parking.activeSelf);

		car.transform.position = new Vector3(50f, 0f, 0f);
		Scenes.Run(Scenes.FrameLength);
		// Over Parking, the car takes the spot's x 3, z 4 and rotation but keeps its own y of 0
		// rather than 7, and the parking object is shown.
		Assert.Equal(new Vector3(3f, 0f, 4f), car.transform.position);
		Assert.Equal(car.parkingRef.transform.rotation, car.transform.rotation);
		Assert.True(car.parking.activeSelf);
		// Put back over Parking a second time, the car is not snapped again.
		car.transform.position = new Vector3(50f, 0f, 0f);
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(new Vector3(50f, 0f, 0f), car.transform.position);
	}

	/// <summary>A level with the bike: its line, the triggers, and the main camera with the dialogs.</summary>
	static BikeFinishController Bike(int level)
	{
		Load(level, () =>
		{
			Scenes.Dialogs(Scenes.MainCamera());
			// Each trigger's z is 20 plus ten per letter of its name: destination at 130, destcube
			// at 100 and Failure at 90, all at y -100 like the bike.
			foreach (string trigger in new[] { "destination", "Failure", "destcube" })
				Scenes.Make(trigger, null, true, 0f, -100f, 20f + trigger.Length * 10f).AddComponent<BoxCollider>().isTrigger = true;
			GameObject bike = Scenes.Make("bike", null, true, 0f, -100f, 0f);
			bike.AddComponent<Rigidbody>();
			bike.AddComponent<BoxCollider>();
			// The line starts hidden only on build index 4.
			bike.AddComponent<BikeFinishController>().line = Scenes.Make("line", null, level != 4);
		});
		return Scenes.Find("bike").GetComponent<BikeFinishController>();
	}

	static void Ride(BikeFinishController bike, string to)
	{
		// Teleporting onto a trigger and running one frame is enough to meet it.
		bike.transform.position = Scenes.Find(to).transform.position;
		Scenes.Run(Scenes.FrameLength);
	}

	[Fact]
	public void TheBikeSucceedsAtTheDestinationAndFailsAtFailureAndOnLevelOneTakesTheCheckpoint()
	{
		BikeFinishController bike = Bike(6);
		// On index 6, destcube is not taken and stays shown, and Failure opens the failed dialog.
		Ride(bike, "destcube");
		Assert.True(Shown("destcube"));
		Ride(bike, "Failure");
		Assert.True(Shown("failed"));
		// The level is loaded again so the destination run starts fresh.
		bike = Bike(6);
		Ride(bike, "destination");
		Assert.True(Shown("success"));
		Assert.False(bike.line.activeSelf);

		// On index 4, the destination does nothing until destcube is taken, which hides destcube
		// and shows the line; after that the destination succeeds and hides the line.
		bike = Bike(4);
		Ride(bike, "destination");
		Assert.False(Shown("success"));
		Ride(bike, "destcube");
		Assert.False(Shown("destcube"));
		Assert.True(bike.line.activeSelf);
		Ride(bike, "destination");
		Assert.True(Shown("success"));
		Assert.False(bike.line.activeSelf);
	}
}
