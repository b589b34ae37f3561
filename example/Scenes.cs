// The game's scenes as the engine would load them from its scene files: each builder makes the objects
// that a scene holds, puts the scripts of src/ on them and sets their fields. Nothing that the scripts do
// is done here. Run and Click are what a player does: frames go by, the mouse goes down over a thing.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const float FrameLength = 0.02f;

	/// <summary>Called after each frame that Run plays.</summary>
	public static Action afterFrame = () => { };

	/// <summary>The build settings: 0 menu, 2 vehicle selection, 3 level selection, 4 to 13 the levels.</summary>
	public static void Register()
	{
		Engine.AddScene(0, "menu", null);
		Engine.AddScene(2, "vehicles", Vehicles);
		Engine.AddScene(3, "levels", Levels);
		for (int i = 4; i <= 13; i++)
			Engine.AddScene(i, "level" + (i - 3), Level);
	}

	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
		{
			Engine.Frame(FrameLength);
			afterFrame();
		}
	}

	/// <summary>The mouse goes down over the thing, as the main camera sees it, and comes up a frame later.</summary>
	public static void Click(GameObject target)
	{
		Input.SetMouse(Camera.main.WorldToScreenPoint(target.transform.position), true);
		Run(FrameLength);
		Input.SetMouse(Input.mousePosition, false);
		Run(FrameLength);
	}

	/// <summary>The scene's object of that name, shown or not.</summary>
	public static GameObject Find(string name) { return Engine.Objects.First(g => g.name == name); }

	public static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>A thing to click: a box in front of the main camera.</summary>
	public static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject g = Make(name, parent, true, x, y, -5f);
		g.AddComponent<BoxCollider>();
		return g;
	}

	public static TextMesh Text(string name, GameObject parent = null) { return Make(name, parent).AddComponent<TextMesh>(); }

	public static Camera MainCamera()
	{
		GameObject g = Make("Main Camera", null, true, 0f, 0f, -10f);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static void Vehicles()
	{
		excavatorselectionscript s = Make("selection").AddComponent<excavatorselectionscript>();
		s.uicamera = MainCamera();
		s.totalSCore = Text("cash");
		s.textLocked = Make("locked", null, false);
		s.prizeObj = Make("price", null, false);
		s.prices = s.prizeObj.AddComponent<TextMesh>();
		s.cashbar = Make("cashbar", null, false);
		s.bike1 = Make("vehicle1", null, false);
		s.bike2 = Make("vehicle2", null, false);
		s.bike3 = Make("vehicle3", null, false);
		s.bike4 = Make("vehicle4", null, false);
		s.bike5 = Make("vehicle5", null, false);
		s.left = Button("left", -3f, 0f);
		s.right = Button("right", 3f, 0f);
		Button("select", 0f, -2f);
	}

	static void Levels()
	{
		MainCamera();
		LevelSelection s = Make("levelselection").AddComponent<LevelSelection>();
		s.gameObject.AddComponent<AudioSource>();
		s.bsound = new AudioClip { name = "click" };
		s.backBtn = Button("back", -4f, -3f);
		s.loading = Make("loading", null, false);
		s.levels = Enumerable.Range(0, 10).Select(i =>
		{
			GameObject level = Button("level" + (i + 1), -4f + i % 5 * 2f, 2f - i / 5 * 2f);
			level.GetComponent<BoxCollider>().enabled = false;
			level.AddComponent<SpriteRenderer>();
			return level;
		}).ToArray();
	}

	/// <summary>One level: the car on its way to the destination, the dialogs and the controls.</summary>
	static void Level()
	{
		Camera cam = MainCamera();
		GameDialogs d = Dialogs(cam);
		TimeController t = cam.gameObject.AddComponent<TimeController>();
		t.enabled = false;
		t.cam = cam;
		t.timeTM = Text("time", d.timebg);
		t.buttonPaused = Button("pause", 3.5f, 2f, Make("controllers"));

		GameObject car = Make("car", null, true, 0f, -100f, 0f);
		car.AddComponent<Rigidbody>().isKinematic = true;
		car.AddComponent<BoxCollider>().size = new Vector3(2f, 1f, 4f);
		car.AddComponent<CarController>();
		car.AddComponent<Rotation>();
		for (int n = 1; n <= 5; n++)
		{
			Set(t, "bike" + n, Make("bike" + n, car, false));
			for (int m = 1; m <= 5; m++)
				Set(t, "bike" + n + "character" + m, Make("bike" + n + "character" + m, car, false));
		}
		CarPosition p = car.AddComponent<CarPosition>();
		p.controls = d.racepad.transform.parent.gameObject;
		p.maincamera = p.timedis = cam.gameObject;
		p.pause = t.buttonPaused;
		p.cashbr = d.cashbar;
		p.timebr = d.timebg;
		p.levelstart = Text("levelstart");
		p.yellow = Make("yellow", car, false);
		p.red = Make("red", car, false);
		p.bikebody = Make("body", car);
		p.blast = Make("blast", car, false);
		p.destination = Make("destination", null, true, 0f, -100f, 30f);
		p.destination.AddComponent<BoxCollider>().size = new Vector3(6f, 2f, 2f);
		p.ground = Make("Ground", null, true, 0f, -110f, 0f);
		p.ground.AddComponent<BoxCollider>().size = new Vector3(100f, 2f, 100f);
		p.smoothcam = Make("intro camera", null, false, 0f, -95f, -20f);
		p.smoothcam.AddComponent<Camera>();
		p.smoothcam.AddComponent<CharterScript>().points = new[] { Make("intro1", null, true, 10f, -95f, 0f).transform, Make("intro2", null, true, 0f, -95f, -10f).transform };
		p.bikecam = Make("bike camera", null, true, 0f, -97f, -8f);
		p.bikecam.AddComponent<Camera>().enabled = false;
		CameraFollow follow = p.bikecam.AddComponent<CameraFollow>();
		follow.enabled = false;
		follow.target = car.transform;
	}

	/// <summary>The dialogs, the driving controls and the bars, with GameDialogs on the main camera.</summary>
	public static GameDialogs Dialogs(Camera cam)
	{
		GameDialogs d = cam.gameObject.AddComponent<GameDialogs>();
		d.cam = cam;
		d.loading = Make("loading", null, false);
		d.allBG = Make("allBG", null, false);
		d.success = Dialog("success", "main", "Restart", "next");
		d.failed = Dialog("failed", "main", "Restart");
		d.timesup = Dialog("timesup", "main", "Restart");
		d.gameover = Dialog("gameover", "main", "Restart");
		d.paused = Dialog("paused", "Resume", "main", "Restart");
		GameObject controls = Make("controls");
		d.racepad = Pad("racepad", controls);
		d.brakepad = Pad("brakepad", controls);
		d.left = Pad("left", controls);
		d.right = Pad("right", controls);
		d.bikemeter = Make("bikemeter");
		d.pausebg = Make("pausebg");
		d.cashbar = Make("cashbar");
		d.tmcash = Text("cash", d.cashbar);
		d.timebg = Make("timebar");
		return d;
	}

	static GameObject Dialog(string name, params string[] buttons)
	{
		GameObject dialog = Make(name, null, false);
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], i * 2f - 2f, 0f, dialog);
		return dialog;
	}

	static GameObject Pad(string name, GameObject parent)
	{
		GameObject pad = Make(name, parent);
		pad.AddComponent<Image>();
		return pad;
	}

	/// <summary>Sets a script's field by its name, as a scene file does.</summary>
	static void Set(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }
}
