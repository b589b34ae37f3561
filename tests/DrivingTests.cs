using System;
using UnityEngine;
using Xunit;

/// <summary>The steering wheel and driving, and the small scripts.</summary>
public class DrivingTests : GameTest
{
	static CarController Car(RuntimePlatform platform)
	{
		// The platform is set before the components exist, so the car sees it from its first
		// frame.
		Application.platform = platform;
		GameObject car = Scenes.Make("car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarController>();
		car.AddComponent<Rotation>();
		// One frame runs so the wheel has been drawn once; the drawing test relies on exactly one
		// draw here.
		Scenes.Run(Scenes.FrameLength);
		return car.GetComponent<CarController>();
	}

	/// <summary>A point on the wheel's rim, degrees clockwise from its top, in screen space (y up).</summary>
	static Vector2 Rim(float degrees)
	{
		double r = degrees * Math.PI / 180;
		// The wheel is taken as centred at (80, 130) with radius 50, so 0° gives (80, 180) and 90°
		// gives (130, 130); rising degrees move clockwise with y up.
		return new Vector2(80f + 50f * (float)Math.Sin(r), 130f + 50f * (float)Math.Cos(r));
	}

	/// <summary>
	/// The wheel is the first draw, and its angle is the rotation in effect when it was drawn.
	/// </summary>
	static float WheelAngle() { return GUI.drawn[0].angle; }

	[Fact]
	public void OnDesktopTheAxisAndAMouseDragTurnTheWheelWithin270AndItSpringsBack()
	{
		CarController car = Car(RuntimePlatform.WindowsEditor);
		Input.SetAxis("Horizontal", 1f);
		Scenes.Run(0.2f);
		// An axis of 1 held for 0.2 s turns the wheel 80°; another second would pass 270, but the
		// angle stops there.
		Assert.Equal(80f, WheelAngle());
		Assert.Equal(80f / car.divider, car.steer, 4);
		Scenes.Run(1f);
		Assert.Equal(270f, WheelAngle());

		Input.SetAxis("Horizontal", 0f);
		// Pressing at the rim's top grabs the wheel in one frame, and after letting go, 0.4 s is
		// enough to come back from 270 to 0.
		Input.SetMouse(new Vector3(Rim(0f).x, Rim(0f).y, 0f), true);
		Scenes.Run(Scenes.FrameLength);
		Input.SetMouse(Input.mousePosition, false);
		Scenes.Run(0.4f);
		Assert.Equal(0f, WheelAngle());
		// Ten-degree steps of one frame each drag the wheel round to 80°; the 78–82 range allows
		// for small errors between frames.
		for (int degrees = 0; degrees <= 80; degrees += 10)
		{
			Input.SetMouse(new Vector3(Rim(degrees).x, Rim(degrees).y, 0f), true);
			Scenes.Run(Scenes.FrameLength);
		}
		Assert.InRange(WheelAngle(), 78f, 82f);
		Assert.Equal(WheelAngle() / car.divider, car.steer, 4);
		Input.SetMouse(Input.mousePosition, false);
		// Once released, the wheel and steer are back to zero within 0.2 s.
		Scenes.Run(0.2f);
		Assert.Equal(0f, WheelAngle());
		Assert.Equal(0f, car.steer);
	}

	[Fact]
	public void OnATouchScreenOnlyTouchesOnTheWheelTurnItAndItSpringsBackWhenLetGo()
	{
		CarController car = Car(RuntimePlatform.Android);
		// (700, 400) lies far outside the 50-unit rim around (80, 130), so this finger's touch and
		// move leave the angle at 0.
		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(700f, 400f) });
		Scenes.Run(Scenes.FrameLength);
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(750f, 350f) });
		Scenes.Run(Scenes.FrameLength);
		Assert.Equal(0f, WheelAngle());

		// Finger 1 starts on the rim and is followed by its id across frames.
		Input.SetTouches(new Touch { fingerId = 1, phase = TouchPhase.Began, position = Rim(0f) });
		Scenes.Run(Scenes.FrameLength);
		for (int degrees = 10; degrees <= 80; degrees += 10)
		{
			Input.SetTouches(new Touch { fingerId = 1, phase = TouchPhase.Moved, position = Rim(degrees) });
			Scenes.Run(Scenes.FrameLength);
		}
		Assert.InRange(WheelAngle(), 78f, 82f);
		Assert.Equal(WheelAngle() / car.divider, car.steer, 4);
		// Another finger lifting, ahead of the wheel's finger in the list, does not let go of the wheel.
		Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(700f, 400f) },
			new Touch { fingerId = 1, phase = TouchPhase.Stationary, position = Rim(80f) });
		Scenes.Run(0.2f);
		Assert.InRange(WheelAngle(), 78f, 82f);
		// With no touches left, the wheel counts as let go and springs back.
		Input.SetTouches();
		Scenes.Run(0.2f);
		Assert.Equal(0f, WheelAngle());
	}

	[Fact]
	public void TheWheelIsNotDrawnWhilePausedOrAfterTheTimeIsOver()
	{
		Car(RuntimePlatform.WindowsEditor);
		// Car() ran one frame that drew only the wheel; in a frame while paused or after the time
		// is over, nothing is drawn.
		Assert.Single(GUI.drawn);
		TimeController.isGamePaused = true;
		Scenes.Run(Scenes.FrameLength);
		Assert.Empty(GUI.drawn);
		TimeController.isGamePaused = false;
		TimeController.isTimeOver = true;
		Scenes.Run(Scenes.FrameLength);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void TheCarDrivesWithTheVerticalAxisAndTurnsBySteerButNotWhileKinematic()
	{
		CarController car = Car(RuntimePlatform.WindowsEditor);
		// While the car is kinematic, the vertical axis moves nothing.
		car.rigidbody.isKinematic = true;
		Input.SetAxis("Vertical", 1f);
		Scenes.Run(1f);
		Assert.Equal(Vector3.zero, car.transform.position);

		car.rigidbody.isKinematic = false;
		Scenes.Run(1f);
		// Once it is not kinematic, an axis of 1 moves the car about 20 units along z in one
		// second.
		Assert.InRange(car.transform.position.z, 19.5f, 20.5f);
		// steer is set directly, bypassing the wheel; after 1.5 s the car's forward points along
		// +x.
		car.steer = 30f;
		Scenes.Run(1.5f);
		Assert.InRange(car.transform.forward.x, 0.99f, 1f);
	}

	[Fact]
	public void SmallScripts()
	{
		Scenes.MainCamera();
		TargetPod pod = Scenes.Make("pod").AddComponent<TargetPod>();
		pod.arrowTarget = Scenes.Make("target", null, true, 10f, 0f, 0f);
		GameObject rising = Scenes.Make("rising");
		rising.AddComponent<DelItSelf>();
		WaterfallButton water = Scenes.Button("water", 0f, 0f).AddComponent<WaterfallButton>();
		water.waterfall = Scenes.Make("waterfall", null, false);
		// After 0.1 s, DelItSelf has raised its object to local y 0.5, and TargetPod faces the
		// target at x 10, so its forward is +x.
		Scenes.Run(0.1f);
		Assert.Equal(0.5f, rising.transform.localPosition.y, 4);
		Assert.Equal(1f, pod.transform.forward.x, 4);
		Scenes.Click(water.gameObject);
		Assert.True(water.waterfall.activeSelf);

		// With the screen at twice the stub's 800×480 default, both helpers double their input
		// here.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.Equal(800f, Utils.getX(400f));
		Assert.Equal(480f, Utils.getY(240f));
		// SetKey with true records a key-down that lasts until the frame ends, and no frame runs
		// before the check.
		Input.SetKey(KeyCode.Escape, true);
		Assert.True(new Utils().isBackKeyPressed());
	}
}
