using UnityEngine;

/// <summary>
/// Drives a vehicle: the Vertical axis sets its speed along its forward, and it turns about its up axis
/// by steer (the wheel angle over divider, from Rotation) as it moves.
/// </summary>
public class CarController : MonoBehaviour
{
	public float steer;

	/// <summary>
	/// ±270 degrees of wheel give ±30 degrees of steering.
	/// </summary>
	public float divider = 9f;

	private const float topSpeed = 20f;

	private float speed;

	private void Update()
	{
		// A kinematic body stands still, so it neither drives nor turns.
		if (base.rigidbody.isKinematic)
		{
			return;
		}
		if (Input.GetAxis("Vertical") != 0f)
		{
			this.speed = Input.GetAxis("Vertical") * CarController.topSpeed;
		}
		// At full steer and top speed it turns 60 degrees a second.
		base.transform.Rotate(0f, this.steer * this.speed / 10f * Time.deltaTime, 0f);
		base.rigidbody.velocity = base.transform.forward * this.speed;
	}

	/// <summary>
	/// Back to a standing start, wheels straight.
	/// </summary>
	public void Default()
	{
		this.steer = 0f;
		this.ApplyBreaks();
	}

	public void ApplyBreaks()
	{
		this.speed = 0f;
		base.rigidbody.velocity = Vector3.zero;
	}
}
