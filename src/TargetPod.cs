/*
 * Every frame, turns this object to face the position of arrowTarget.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour
{
	public GameObject arrowTarget;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.LookAt(this.arrowTarget.transform);
	}
}
