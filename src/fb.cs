/*
 * Both Start and OnMouseDown are empty, so clicking this object does nothing.
 */
using UnityEngine;

public class fb : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnMouseDown()
	{
	}
}
