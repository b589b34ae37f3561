/*
 * Runs the dig cycle of the excavator from a clickable joystick sprite. A click toggles status,
 * plays the "Take 001" animation and counts a pick. Update then swings excavatorbody out while
 * status is true and back while it is false, using the shared yamount. When the animation's length
 * has passed, SwitchVehicle compares the pick count with the level's requirement. It then either
 * asks for another pick or hands control to the dumper through VehicleController.ChangeCar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class excavatormovement : MonoBehaviour
{
	public GameObject dumperArrow;

	private bool status;

	private bool isjoystickup;

	private float yamount;

	private RaycastHit hit;

	private RaycastHit hit2;

	public Camera hcamera;

	private Ray ray;

	public GameObject excavatorinsand;

	public GameObject sandindumper;

	public GameObject excavatorbody;

	public GameObject joystick;

	public GameObject sandpar;

	public Sprite joyForward;

	public Sprite joyReverse;

	public GameObject fillAgainTextMesh;

	private Vector3 fillAgainTextMeshPos;

	public int howManyTimesPick;

	private int Counter;

	/// <summary>
	/// Picks required per level, indexed by scene build index in Start. There are 18 entries, for
	/// scenes 0–17.
	/// </summary>
	private int[] howManyTimesPickLevels = new int[]
	{
		0,
		0,
		0,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1,
		1
	};

	private bool dumped;

	private bool isJoyStickPressed;

	private void Start()
	{
		if (this.sandpar)
		{
			this.sandpar.SetActive(false);
		}
		this.howManyTimesPick = this.howManyTimesPickLevels[Application.loadedLevel];
		this.fillAgainTextMeshPos = this.fillAgainTextMesh.transform.localPosition;
		this.yamount = 0f;
		this.isjoystickup = true;
		this.dumped = false;
	}

	private void Update()
	{
		// Swing out: yamount grows by 0.005 per frame, and the body turns yamount degrees per
		// frame, so it speeds up. About 140 frames later, past 0.69, the swing ends and sand shows
		// in the dumper.
		if (this.status && this.yamount <= 0.7f)
		{
			this.excavatorinsand.SetActive(true);
			this.yamount += 0.005f;
			if (this.yamount > 0.69)
			{
				// From the second pick on, the dumper's sand grows by 0.5 in y once per pick;
				// dumped blocks a repeat until SwitchVehicle clears it.
				if (this.Counter > 1 && !this.dumped)
				{
					this.sandindumper.transform.localScale = new Vector3(this.sandindumper.transform.localScale.x, this.sandindumper.transform.localScale.y + 0.5f, this.sandindumper.transform.localScale.z);
					this.dumped = true;
				}
				Debug.Log(this.yamount);
				this.status = false;
				this.excavatorinsand.SetActive(false);
				this.sandindumper.SetActive(true);
			}
			this.excavatorbody.transform.Rotate(0f, this.yamount, 0f);
		}
		// Swing back mirrors the swing out, shrinking yamount and turning the body the other way.
		// Starting from 0, it runs once and leaves yamount at −0.005.
		if (!this.status && this.yamount >= 0.0)
		{
			this.yamount -= 0.005f;
			this.excavatorbody.transform.Rotate(0f, -this.yamount, 0f);
			if (this.yamount >= 0.3)
			{
			}
		}
		this.ray = this.hcamera.ScreenPointToRay(Input.mousePosition);
		// isJoyStickPressed ignores further clicks until SwitchVehicle runs after the animation.
		if (Physics.Raycast(this.ray, out this.hit) && Input.GetMouseButtonDown(0) && this.hit.collider.gameObject == this.joystick && !this.isJoyStickPressed)
		{
			this.fillAgainTextMesh.transform.localPosition = this.fillAgainTextMeshPos;
			this.fillAgainTextMesh.SetActive(false);
			Debug.Log("new " + this.hit.collider.gameObject.name);
			this.status = !this.status;
			this.hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = this.joyReverse;
			this.isjoystickup = !this.isjoystickup;
			this.isJoyStickPressed = true;
			base.animation.Play("Take 001");
			this.Counter++;
			// The coroutine is started by name with the animation's length, so the check happens
			// when the animation ends.
			base.StartCoroutine("SwitchVehicle", base.animation["Take 001"].length);
		}
	}

	private IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);
		this.isJoyStickPressed = false;
		this.joystick.GetComponent<SpriteRenderer>().sprite = this.joyForward;
		// Counter is incremented before this check, so a requirement of 1 hands over after the
		// first pick.
		if (this.Counter == this.howManyTimesPick)
		{
			this.dumperArrow.SetActive(true);
			this.joystick.SetActive(false);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
			GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			this.dumped = true;
		}
		else
		{
			// Not enough picks yet: shows the fill-again prompt and clears dumped so the next pick
			// can add sand.
			this.fillAgainTextMesh.SetActive(true);
			this.dumped = false;
		}
	}
}
