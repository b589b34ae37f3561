using UnityEngine;

/// <summary>
/// Spins a tyre about its axle while enabled.
/// </summary>
public class rotationtires : MonoBehaviour
{
	private const float degreesPerSecond = 360f;

	private void Update()
	{
		base.transform.Rotate(rotationtires.degreesPerSecond * Time.deltaTime, 0f, 0f);
	}
}
