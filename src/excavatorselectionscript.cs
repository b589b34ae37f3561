/*
 * Vehicle selection screen. exnumber (1–5) is the vehicle on show, and clicks on the left and
 * right colliders step it up or down. Each frame the saved "myCash" is compared with that
 * vehicle's price, which sets lock visuals and the static sel. The matching bike model is shown
 * and its number is written to the static bus, which TimeController and busselection read in later
 * scenes. Clicking the "select" collider loads the next scene only while sel is true.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	private int exnumber;

	public Camera uicamera;

	public GameObject textLocked;

	public GameObject prizeObj;

	public GameObject cashbar;

	public GameObject bike1;

	public GameObject bike2;

	public GameObject bike3;

	public GameObject bike4;

	public GameObject bike5;

	public GameObject left;

	public GameObject right;

	/// <summary>
	/// True while the vehicle on show is affordable; it gates the select click.
	/// </summary>
	public static bool sel;

	public TextMesh prices;

	public TextMesh totalSCore;

	private bool isChanged;

	/// <summary>
	/// Mirrors exnumber (1–5). Being static, it survives scene loads, so TimeController.Start can
	/// read the choice.
	/// </summary>
	public static int bus = 1;

	private void Start()
	{
		// Static values persist across scenes, so the screen starts over at vehicle 1.
		excavatorselectionscript.bus = 1;
		excavatorselectionscript.sel = false;
		this.exnumber = 1;
		// Cash is shown once here and is not refreshed by Update.
		this.totalSCore.text = PlayerPrefs.GetInt("myCash").ToString();
	}

	private void Update()
	{
		// Android back key loads the previous scene by build index.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
		// Vehicle 1 is free. The others unlock when myCash ≥ 500, 800, 1000 or 1500; no cash is
		// deducted here. With myCash 900, vehicle 3 is open, while vehicle 4 shows "1000 $" and
		// sets sel false.
		if (this.exnumber == 1)
		{
			this.textLocked.SetActive(false);
			excavatorselectionscript.sel = true;
			this.prizeObj.SetActive(false);
			this.cashbar.SetActive(false);
		}
		else if (this.exnumber == 2)
		{
			if (PlayerPrefs.GetInt("myCash") >= 500)
			{
				this.textLocked.SetActive(false);
				excavatorselectionscript.sel = true;
				this.prizeObj.SetActive(false);
				this.cashbar.SetActive(false);
			}
			else
			{
				this.textLocked.SetActive(true);
				this.cashbar.SetActive(true);
				this.prices.text = "500 $";
				this.prizeObj.SetActive(true);
				excavatorselectionscript.sel = false;
			}
		}
		else if (this.exnumber == 3)
		{
			if (PlayerPrefs.GetInt("myCash") >= 800)
			{
				this.textLocked.SetActive(false);
				excavatorselectionscript.sel = true;
				this.prizeObj.SetActive(false);
				this.cashbar.SetActive(false);
			}
			else
			{
				this.textLocked.SetActive(true);
				this.cashbar.SetActive(true);
				this.prices.text = "800 $";
				this.prizeObj.SetActive(true);
				excavatorselectionscript.sel = false;
			}
		}
		else if (this.exnumber == 4)
		{
			if (PlayerPrefs.GetInt("myCash") >= 1000)
			{
				this.textLocked.SetActive(false);
				excavatorselectionscript.sel = true;
				this.prizeObj.SetActive(false);
				this.cashbar.SetActive(false);
			}
			else
			{
				this.textLocked.SetActive(true);
				this.cashbar.SetActive(true);
				this.prices.text = "1000 $";
				this.prizeObj.SetActive(true);
				excavatorselectionscript.sel = false;
			}
		}
		else if (this.exnumber == 5)
		{
			if (PlayerPrefs.GetInt("myCash") >= 1500)
			{
				this.textLocked.SetActive(false);
				excavatorselectionscript.sel = true;
				this.prizeObj.SetActive(false);
				this.cashbar.SetActive(false);
			}
			else
			{
				this.textLocked.SetActive(true);
				this.cashbar.SetActive(true);
				this.prices.text = "1500 $";
				this.prizeObj.SetActive(true);
				excavatorselectionscript.sel = false;
			}
		}
		// Saved as 1 every frame; VehicleController.ActiveExc reads it as the index of the vehicle
		// to keep active.
		PlayerPrefs.SetInt("choice", 1);
		Debug.Log("update");
		// Shows only the bike for exnumber and records its number in bus. Vehicle 1 also clears
		// the price text.
		if (this.exnumber == 1)
		{
			this.bike1.SetActive(true);
			this.bike2.SetActive(false);
			this.bike3.SetActive(false);
			this.bike4.SetActive(false);
			this.bike5.SetActive(false);
			excavatorselectionscript.bus = 1;
			Debug.Log("left click" + excavatorselectionscript.bus + "xx");
			this.prices.text = " ";
		}
		else if (this.exnumber == 2)
		{
			this.bike2.SetActive(true);
			this.bike1.SetActive(false);
			this.bike3.SetActive(false);
			this.bike4.SetActive(false);
			this.bike5.SetActive(false);
			excavatorselectionscript.bus = 2;
			Debug.Log("left click" + excavatorselectionscript.bus + "yy");
		}
		else if (this.exnumber == 3)
		{
			this.bike3.SetActive(true);
			this.bike1.SetActive(false);
			this.bike2.SetActive(false);
			this.bike4.SetActive(false);
			this.bike5.SetActive(false);
			excavatorselectionscript.bus = 3;
			Debug.Log("left click" + excavatorselectionscript.bus + "yy");
		}
		else if (this.exnumber == 4)
		{
			this.bike4.SetActive(true);
			this.bike1.SetActive(false);
			this.bike3.SetActive(false);
			this.bike2.SetActive(false);
			this.bike5.SetActive(false);
			excavatorselectionscript.bus = 4;
			Debug.Log("left click" + excavatorselectionscript.bus + "yy");
		}
		else if (this.exnumber == 5)
		{
			this.bike5.SetActive(true);
			excavatorselectionscript.bus = 5;
			this.bike1.SetActive(false);
			this.bike2.SetActive(false);
			this.bike3.SetActive(false);
			this.bike4.SetActive(false);
			Debug.Log("left click" + excavatorselectionscript.bus + "yy");
		}
		this.ray = this.uicamera.ScreenPointToRay(Input.mousePosition);
		// A hit and a press in the same frame are both needed; the ray comes from uicamera through
		// the mouse.
		if (Physics.Raycast(this.ray, out this.hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(this.hit.collider.name);
			if (this.hit.collider.gameObject == this.left)
			{
				Debug.Log("left click" + excavatorselectionscript.bus);
				// The left collider increases exnumber, up to 5.
				if (this.exnumber < 5)
				{
					this.exnumber++;
				}
			}
			// The right collider decreases exnumber, down to 1.
			if (this.hit.collider.gameObject == this.right && this.exnumber > 1)
			{
				Debug.Log("rite click" + excavatorselectionscript.bus);
				this.exnumber--;
			}
			// The select button is found by collider name rather than by reference.
			if (this.hit.collider.name == "select" && excavatorselectionscript.sel)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
	}
}
