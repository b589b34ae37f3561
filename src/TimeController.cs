/*
 * Sets up a level: it activates the vehicle and rider picked earlier, takes the time limit for the
 * loaded scene, counts it down and handles pausing and time-up. The selection arrives through the
 * static fields excavatorselectionscript.bus and PersonSelection.bus. The static flags isTimeOver
 * and isGamePaused are shared with other scripts; Rotation reads them to hide its wheel. Start has
 * to fill timeToCompleteLevel before Update counts it down and shows it in timeTM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeController : MonoBehaviour
{
	public GameObject bike1;

	public GameObject bike2;

	public GameObject bike3;

	public GameObject bike4;

	public GameObject bike5;

	public GameObject bike1character1;

	public GameObject bike1character2;

	public GameObject bike1character3;

	public GameObject bike1character4;

	public GameObject bike1character5;

	public GameObject bike2character1;

	public GameObject bike2character2;

	public GameObject bike2character3;

	public GameObject bike2character4;

	public GameObject bike2character5;

	public GameObject bike3character1;

	public GameObject bike3character2;

	public GameObject bike3character3;

	public GameObject bike3character4;

	public GameObject bike3character5;

	public GameObject bike4character1;

	public GameObject bike4character2;

	public GameObject bike4character3;

	public GameObject bike4character4;

	public GameObject bike4character5;

	public GameObject bike5character1;

	public GameObject bike5character2;

	public GameObject bike5character3;

	public GameObject bike5character4;

	public GameObject bike5character5;

	public TextMesh timeTM;

	public float timeToCompleteLevel;

	/// <summary>
	/// Time limits in seconds, indexed by the loaded scene's build index in Start. The 23 entries
	/// cover scenes 0–22; a higher index throws IndexOutOfRangeException.
	/// </summary>
	private int[] timeToCompleteLevels = new int[]
	{
		150,
		150,
		120,
		60,
		60,
		25,
		100,
		30,
		35,
		100,
		30,
		30,
		150,
		40,
		200,
		220,
		160,
		250,
		180,
		180,
		180,
		180,
		180
	};

	/// <summary>
	/// Static flags outlive scene loads, so Start resets both to false.
	/// </summary>
	public static bool isTimeOver;

	public static bool isGamePaused;

	public GameObject buttonPaused;

	public Camera cam;

	private RaycastHit hit;

	private Ray ray;

	private bool checkIt;

	private AndroidJavaClass exitClass;

	private AndroidJavaObject exitClassObject;

	/// <summary>
	/// Each of the 25 checks pairs a vehicle number (1–5) with a rider number (1–5). At most one
	/// matches. For example, vehicle 3 with rider 2 activates bike3 and bike3character2. Values
	/// outside 1–5 activate nothing.
	/// </summary>
	private void Start()
	{
		if (excavatorselectionscript.bus == 1 && PersonSelection.bus == 1)
		{
			this.bike1.SetActive(true);
			this.bike1character1.SetActive(true);
		}
		if (excavatorselectionscript.bus == 1 && PersonSelection.bus == 2)
		{
			this.bike1.SetActive(true);
			this.bike1character2.SetActive(true);
		}
		if (excavatorselectionscript.bus == 1 && PersonSelection.bus == 3)
		{
			this.bike1.SetActive(true);
			this.bike1character3.SetActive(true);
		}
		if (excavatorselectionscript.bus == 1 && PersonSelection.bus == 4)
		{
			this.bike1.SetActive(true);
			this.bike1character4.SetActive(true);
		}
		if (excavatorselectionscript.bus == 1 && PersonSelection.bus == 5)
		{
			this.bike1.SetActive(true);
			this.bike1character5.SetActive(true);
		}
		if (excavatorselectionscript.bus == 2 && PersonSelection.bus == 1)
		{
			this.bike2.SetActive(true);
			this.bike2character1.SetActive(true);
		}
		if (excavatorselectionscript.bus == 2 && PersonSelection.bus == 2)
		{
			this.bike2.SetActive(true);
			this.bike2character2.SetActive(true);
		}
		if (excavatorselectionscript.bus == 2 && PersonSelection.bus == 3)
		{
			this.bike2.SetActive(true);
			this.bike2character3.SetActive(true);
		}
		if (excavatorselectionscript.bus == 2 && PersonSelection.bus == 4)
		{
			this.bike2.SetActive(true);
			this.bike2character4.SetActive(true);
		}
		if (excavatorselectionscript.bus == 2 && PersonSelection.bus == 5)
		{
			this.bike2.SetActive(true);
			this.bike2character5.SetActive(true);
		}
		if (excavatorselectionscript.bus == 3 && PersonSelection.bus == 1)
		{
			this.bike3.SetActive(true);
			this.bike3character1.SetActive(true);
		}
		if (excavatorselectionscript.bus == 3 && PersonSelection.bus == 2)
		{
			this.bike3.SetActive(true);
			this.bike3character2.SetActive(true);
		}
		if (excavatorselectionscript.bus == 3 && PersonSelection.bus == 3)
		{
			this.bike3.SetActive(true);
			this.bike3character3.SetActive(true);
		}
		if (excavatorselectionscript.bus == 3 && PersonSelection.bus == 4)
		{
			this.bike3.SetActive(true);
			this.bike3character4.SetActive(true);
		}
		if (excavatorselectionscript.bus == 3 && PersonSelection.bus == 5)
		{
			this.bike3.SetActive(true);
			this.bike3character5.SetActive(true);
		}
		if (excavatorselectionscript.bus == 4 && PersonSelection.bus == 1)
		{
			this.bike4.SetActive(true);
			this.bike4character1.SetActive(true);
		}
		if (excavatorselectionscript.bus == 4 && PersonSelection.bus == 2)
		{
			this.bike4.SetActive(true);
			this.bike4character2.SetActive(true);
		}
		if (excavatorselectionscript.bus == 4 && PersonSelection.bus == 3)
		{
			this.bike4.SetActive(true);
			this.bike4character3.SetActive(true);
		}
		if (excavatorselectionscript.bus == 4 && PersonSelection.bus == 4)
		{
			this.bike4.SetActive(true);
			this.bike4character4.SetActive(true);
		}
		if (excavatorselectionscript.bus == 4 && PersonSelection.bus == 5)
		{
			this.bike4.SetActive(true);
			this.bike4character5.SetActive(true);
		}
		if (excavatorselectionscript.bus == 5 && PersonSelection.bus == 1)
		{
			this.bike5.SetActive(true);
			this.bike5character1.SetActive(true);
		}
		if (excavatorselectionscript.bus == 5 && PersonSelection.bus == 2)
		{
			this.bike5.SetActive(true);
			this.bike5character2.SetActive(true);
		}
		if (excavatorselectionscript.bus == 5 && PersonSelection.bus == 3)
		{
			this.bike5.SetActive(true);
			this.bike5character3.SetActive(true);
		}
		if (excavatorselectionscript.bus == 5 && PersonSelection.bus == 4)
		{
			this.bike5.SetActive(true);
			this.bike5character4.SetActive(true);
		}
		if (excavatorselectionscript.bus == 5 && PersonSelection.bus == 5)
		{
			this.bike5.SetActive(true);
			this.bike5character5.SetActive(true);
		}
		this.timeToCompleteLevel = this.timeToCompleteLevels[Application.loadedLevel];
		this.checkIt = false;
		TimeController.isTimeOver = false;
		TimeController.isGamePaused = false;
		// Android only: gets the Java class's static instance and asks it to create its exit
		// dialog.
		if (Application.platform == RuntimePlatform.Android)
		{
			this.exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			this.exitClassObject = this.exitClass.CallStatic<AndroidJavaObject>("instance");
			this.exitClassObject.Call("CreateExitDialog");
		}
	}

	private void Update()
	{
		// Android back key returns to scene 0.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(0);
		}
		// A click whose ray from cam hits buttonPaused opens the pause dialog, shows an ad and
		// sets timeScale to 0. With timeScale at 0, Time.deltaTime is 0, so the countdown stops
		// too.
		this.ray = this.cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(this.ray, out this.hit) && hit.collider.gameObject == this.buttonPaused)
		{
			GetComponent<GameDialogs>().Dia_Paused(true);
			TimeController.isGamePaused = true;
			AdNetwork.showChartboost("Default");
			Time.timeScale = 0f;
		}
		if (Application.loadedLevel == 4 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 9 || Application.loadedLevel == 12)
		{
			if (this.timeToCompleteLevel >= 0f && !TimeController.isGamePaused)
			{
			}
		}
		// The timer only counts down in these scenes. In other scenes timeToCompleteLevel stays at
		// its starting value in this class, so the time-up check below does not fire.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 8 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 13)
		{
			if (this.timeToCompleteLevel >= 0f && !TimeController.isGamePaused)
			{
				// The decrement runs while the value is still ≥ 0, so it ends just below zero
				// (0.01 − 0.02 = −0.01). That crossing is what the next check detects.
				this.timeToCompleteLevel -= Time.deltaTime;
			}
		}
		// isTimeOver makes the time-up dialog, found on the MainCamera-tagged object, appear only
		// once. Setting timeScale to 0 freezes the game behind it.
		if (this.timeToCompleteLevel < 0f && !TimeController.isTimeOver)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			TimeController.isTimeOver = true;
			Time.timeScale = 0f;
		}
		// The cast truncates toward zero: 59.7 shows as 59, and −0.01 shows as 0.
		this.timeTM.text = ((int)this.timeToCompleteLevel).ToString();
	}

	/// <summary>
	/// Waits t seconds of scaled time and then shows the time-up dialog. While timeScale is 0 the
	/// wait does not finish.
	/// </summary>
	private IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
}
