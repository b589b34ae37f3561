using UnityEngine;

/// <summary>
/// Spins a tyre about its axle while enabled.
/// </summary>
public class rotationtires : MonoBehaviour
{
	public float degreesPerSecond = 360f;

	private void Update()
	{
		base.transform.Rotate(this.degreesPerSecond * Time.deltaTime, 0f, 0f);
	}
}
