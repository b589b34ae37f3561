using UnityEngine;

/// <summary>
/// Moves its object along points, one after another, at speed units a second, facing the way it goes,
/// and stops at the last one.
/// </summary>
public class CharterScript : MonoBehaviour
{
	public Transform[] points;

	public float speed = 5f;

	private int next;

	private void Update()
	{
		if (this.next < this.points.Length)
		{
			base.transform.LookAt(this.points[this.next]);
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.points[this.next].position, this.speed * Time.deltaTime);
			if ((base.transform.position - this.points[this.next].position).magnitude == 0f)
			{
				this.next++;
			}
		}
	}
}
