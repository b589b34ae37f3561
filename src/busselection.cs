/*
 * While the selected vehicle number is 1, every frame shows bus1, hides bus2 and sends SetTar
 * upward from the main camera.
 */
using UnityEngine;

public class busselection : MonoBehaviour
{
	public GameObject bus1;

	public GameObject bus2;

	private void Start()
	{
	}

	private void Update()
	{
		if (excavatorselectionscript.bus == 1)
		{
			this.bus1.SetActive(true);
			this.bus2.SetActive(false);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
		}
	}
}
