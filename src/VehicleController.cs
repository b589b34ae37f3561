/*
 * Keeps only the vehicle chosen in the "choice" setting active among exc, and hands driving from
 * that vehicle to the dumper. ChangeCar disables the chosen vehicle's CarController and Rotation,
 * makes the dumper's rigidbody non-kinematic, enables its CarController, calls Default on it, and
 * enables its Rotation. excavatormovement calls ChangeCar once enough picks are done.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{
	public GameObject excavator1;

	public GameObject excavator2;

	public GameObject dumper;

	public GameObject[] exc;

	private void Start()
	{
		this.ActiveExc();
		base.GetComponent<AudioListener>().enabled = true;
	}

	/// <summary>
	/// "choice" is a 0-based index into exc. excavatorselectionscript saves it as 1, which leaves
	/// exc[1] active.
	/// </summary>
	public void ActiveExc()
	{
		for (int i = 0; i < this.exc.Length; i++)
		{
			if (i != PlayerPrefs.GetInt("choice"))
			{
				this.exc[i].SetActive(false);
			}
			else
			{
			}
		}
	}

	private void Update()
	{
	}

	public void ChangeCar()
	{
		for (int i = 0; i < this.exc.Length; i++)
		{
			if (i == PlayerPrefs.GetInt("choice"))
			{
				this.exc[i].GetComponent<CarController>().enabled = false;
				this.exc[i].GetComponent<Rotation>().enabled = false;
			}
		}
		this.dumper.rigidbody.isKinematic = false;
		this.dumper.GetComponent<CarController>().enabled = true;
		this.dumper.GetComponent<CarController>().Default();
		this.dumper.GetComponent<Rotation>().enabled = true;
	}

	public void ApplyBreaks(bool a)
	{
		// Forwards ApplyBreaks by message to excavator1 and the dumper; the argument is not passed
		// on.
		this.excavator1.SendMessage("ApplyBreaks");
		this.dumper.SendMessage("ApplyBreaks");
	}
}
