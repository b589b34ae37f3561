using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from target, and takes the messages that the levels send to
/// their cameras.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public Transform target;

	public Transform nextTarget;

	private Vector3 offset;

	private void Start()
	{
		this.offset = base.transform.position - this.target.position;
	}

	private void LateUpdate()
	{
		base.transform.position = this.target.position + this.offset;
	}

	/// <summary>
	/// Follows the vehicle that busselection shows.
	/// </summary>
	private void SetTar()
	{
		this.target = GameObject.FindWithTag("Player").transform;
	}

	/// <summary>
	/// Follows the dumper once the excavator has filled it.
	/// </summary>
	private void ChangeTarget()
	{
		this.target = this.nextTarget;
	}

	/// <summary>
	/// The intro is over: this camera, off until now, turns on and follows.
	/// </summary>
	private void scriptoffF()
	{
		base.GetComponent<Camera>().enabled = true;
		base.enabled = true;
	}
}
