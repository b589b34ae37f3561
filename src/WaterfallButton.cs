/*
 * Clicking this object's collider activates the assigned waterfall object.
 */
using UnityEngine;

public class WaterfallButton : MonoBehaviour
{
	public GameObject water;

	public GameObject waterfall;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnMouseDown()
	{
		this.waterfall.SetActive(true);
	}
}
