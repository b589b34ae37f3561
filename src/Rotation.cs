/*
 * Turns mouse, keyboard or touch input on an on-screen wheel into a steering value for the
 * CarController on the same object, and draws the wheel turned by that same angle. The shared
 * field total holds the wheel angle in degrees, kept within ±270, and each change writes total /
 * carScript.divider into carScript.steer. Update sends input to OnDown, OnDrag and OnUp. OnDown
 * records the pointer's angle around the wheel centre, OnDrag adds the change in that angle since
 * the last call, and OnUp sets isMouseUp so later frames ease total back to zero. OnGUI reads
 * total to rotate the GUI before drawing the texture.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
	private bool flag;

	private bool isMouseUp;

	/// <summary>
	/// Drawing area of the wheel in GUI coordinates, with the origin at the top left, scaled from
	/// the 800×480 layout.
	/// </summary>
	private Rect steeringRect;

	/// <summary>
	/// Touch hit area, wider than the drawn wheel and starting at x 0; isInBounds tests touches
	/// against it.
	/// </summary>
	private Rect steeringRect2;

	public Texture2D texture_steering;

	/// <summary>
	/// Static, so it is shared by every instance; OnGUI draws the wheel only while it is true.
	/// </summary>
	public static bool stopsteer = true;

	private float stx;

	private float sty;

	private CarController carScript;

	private Vector2 p1;

	private Vector2 p2;

	private float angle2;

	private float angle1;

	/// <summary>
	/// Wheel angle in degrees. Clockwise drags make it larger, and a positive value turns the drawn
	/// wheel clockwise.
	/// </summary>
	private float total;

	private float prevtotal;

	private bool isClockwise;

	private bool isPaused;

	private RuntimePlatform Platform;

	private RaycastHit hit;

	private RaycastHit hit2;

	/// <summary>
	/// fingerId of the touch that grabbed the wheel.
	/// </summary>
	private int steeringTouchPoint;

	private void Pause(bool val)
	{
		this.isPaused = val;
	}

	private void Start()
	{
		this.texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		this.sty = Utils.getY(300f);
		this.stx = Utils.getX(30f);
		this.flag = false;
		// Every steering update writes to carScript, so a CarController must sit on this object.
		this.carScript = (CarController)base.transform.GetComponent("CarController");
		// Height is scaled with getX like the width, so the drawn wheel keeps the texture's aspect
		// ratio on any screen.
		this.steeringRect = new Rect(this.stx, this.sty, Utils.getX(this.texture_steering.width - 100), Utils.getX(this.texture_steering.height - 100));
		this.steeringRect2 = new Rect(0f, this.sty - 30f, Utils.getX(this.texture_steering.width - 10), Utils.getY(this.texture_steering.height + 40));
		// The editor platforms are checked in Update to choose mouse and keyboard input over touch.
		this.Platform = Application.platform;
	}

	private void Update()
	{
		if (!this.isPaused)
		{
			int touchCount = Input.touchCount;
			// Editor only: keyboard axis and mouse stand in for touch.
			if (this.Platform == RuntimePlatform.OSXEditor || this.Platform == RuntimePlatform.WindowsEditor)
			{
				// Each frame adds 8 × the axis value. At a full axis of 1, total grows by 8 per
				// frame and reaches the ±270 limit, enforced by OnGUI, after about 34 frames.
				if (Input.GetAxis("Horizontal") > 0f)
				{
					this.isMouseUp = false;
					this.total += Input.GetAxis("Horizontal") * 8f;
					this.carScript.steer = this.total / this.carScript.divider;
				}
				if (Input.GetAxis("Horizontal") < 0f)
				{
					this.isMouseUp = false;
					this.total += Input.GetAxis("Horizontal") * 8f;
					this.carScript.steer = this.total / this.carScript.divider;
				}
				else if (Input.GetAxis("Horizontal") == 0f)
				{
				}
				// GetMouseButton is also true on the press frame, so OnDrag runs right after
				// OnDown with the same angle and adds nothing.
				if (Input.GetMouseButtonDown(0))
				{
					this.OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				if (Input.GetMouseButton(0))
				{
					this.OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				}
				else if (Input.GetMouseButtonUp(0))
				{
					this.OnUp();
				}
			}
			else
			{
				// With no fingers down, OnUp runs every frame, which keeps the wheel easing back
				// to centre.
				if (touchCount == 0)
				{
					this.OnUp();
				}
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					// A touch only grabs the wheel if it begins inside steeringRect2.
					if (touch.phase == TouchPhase.Began && this.isInBounds(touch.position))
					{
						this.OnDown(touch.position);
						// The id of the finger that grabbed the wheel is stored so that only
						// that finger's end or cancel releases it.
						this.steeringTouchPoint = touch.fingerId;
					}
					// Moves are checked for every finger, not only steeringTouchPoint. A move
					// outside the area is ignored without releasing the wheel.
					if (touch.phase == TouchPhase.Moved && this.isInBounds(touch.position))
					{
						this.OnDrag(touch.position);
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						if (touch.fingerId == this.steeringTouchPoint)
						{
							this.OnUp();
						}
					}
					else if (touch.phase == TouchPhase.Canceled && touch.fingerId == this.steeringTouchPoint)
					{
						this.OnUp();
					}
				}
			}
			// After release, total moves toward 0 by getX(14) per frame. On an 800-wide screen, 30
			// becomes 16, then 2, then -12, which is set to 0 and ends the easing.
			if (this.isMouseUp)
			{
				if (this.total > 0f)
				{
					this.total -= Utils.getX(14f);
					if (this.total < 0f)
					{
						this.total = 0f;
						this.isMouseUp = false;
					}
					this.carScript.steer = this.total / this.carScript.divider;
				}
				else if (this.total < 0f)
				{
					this.total += Utils.getX(14f);
					if (this.total > 0f)
					{
						this.total = 0f;
						this.isMouseUp = false;
					}
					this.carScript.steer = this.total / this.carScript.divider;
				}
			}
		}
	}

	private bool isInBounds(Vector2 position)
	{
		// Touch and mouse positions have y pointing up, while Rect uses GUI space with y pointing
		// down, so y is flipped first.
		Vector2 p = new Vector2(position.x, Screen.height - position.y);
		return this.steeringRect2.Contains(p);
	}

	private void OnDown(Vector2 touch)
	{
		this.isMouseUp = false;
		this.p1 = touch;
		// Wheel centre in screen coordinates (y up), so it can be compared with raw pointer
		// positions.
		this.angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2f, Screen.height - this.sty - this.steeringRect.height / 2f), this.p1);
	}
	
	private void OnDrag(Vector2 touch)
	{
		this.angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(this.stx + this.steeringRect.width / 2f, Screen.height - this.sty - this.steeringRect.height / 2f), touch);
		// The clamp runs before this step's change is added, so total can pass ±270 until the next
		// OnDrag or OnGUI.
		if (this.total > 270f)
		{
			this.total = 270f;
		}
		if (this.total < -270f)
		{
			this.total = -270f;
		}
		// Angles are truncated to whole degrees and only compared when both lie in the same
		// half-plane. From 30 to 20 (upper half) total gains 30−20 = 10. From −30 to −40 (lower
		// half) it gains 40−30 = 10. Both are clockwise moves. Steps that cross the horizontal
		// axis add nothing.
		int degrees1 = (int)this.angle1;
		int degrees2 = (int)this.angle2;
		if (degrees1 != degrees2)
		{
			if (degrees1 < 0 && degrees2 < 0)
			{
				this.total = this.total + Mathf.Abs(degrees2) - Mathf.Abs(degrees1);
				this.carScript.steer = this.total / this.carScript.divider;
			}
			if (degrees1 > 0 && degrees2 > 0)
			{
				this.total = this.total + Mathf.Abs(degrees1) - Mathf.Abs(degrees2);
				this.carScript.steer = this.total / this.carScript.divider;
			}
			// prevtotal remembers the last total so isClockwise records the direction of the
			// latest change.
			if (this.total >= this.prevtotal)
			{
				this.isClockwise = true;
			}
			else if (this.total <= this.prevtotal)
			{
				this.isClockwise = false;
			}
			this.prevtotal = this.total;
		}
		// The reference angle moves on every call, so each drag adds only the change since the
		// previous frame.
		this.angle1 = this.angle2;
		this.p1 = touch;
	}

	private void OnUp()
	{
		// The next OnDrag measures from the last dragged angle unless OnDown resets it first.
		this.angle1 = this.angle2;
		this.isMouseUp = true;
	}

	private float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
	{
		// 57.295776 is 180/π, so Atan2's radians become degrees in the range −180 to 180.
		return Mathf.Atan2(p2.y - p1.y, p2.x - p1.x) * 57.295776f;
	}

	private void OnGUI()
	{
		if (base.transform != null)
		{
			if (this.total > 270f)
			{
				this.total = 270f;
			}
			if (this.total < -270f)
			{
				this.total = -270f;
			}
			GUI.color = new Color32(255, 255, 255, 150);
			GUI.depth = 2;
			// This overrides the semi-transparent colour set two lines above, so the wheel is
			// drawn fully opaque.
			GUI.color = new Color32(255, 255, 255, 255);
			// The pivot uses GUI coordinates, so sty is not flipped here as it is in OnDown.
			GUIUtility.RotateAroundPivot(this.total, new Vector2(this.stx + this.steeringRect.width / 2f, this.sty + this.steeringRect.height / 2f));
			// Hidden when stopsteer is false, or while TimeController reports time over or pause.
			if (Rotation.stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused)
			{
				GUI.DrawTexture(this.steeringRect, this.texture_steering);
			}
		}
	}
}
