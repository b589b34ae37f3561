/*
 * Runs the in-game result dialogs and the pause menu. Each result dialog shows its panel and
 * allBG, hides the racepad, brakepad, left and right images and bikemeter, and calls ShowAdd; all
 * but Dia_GameOver also set Time.timeScale to 0. Menu actions are handled twice: Update raycasts
 * clicks from cam against colliders named main, Resume, Restart and next, and the Btn_ methods
 * repeat that work for other callers. Dia_Success pays 100 into the myCash preference once per
 * scene and raises LevelOpen, which LevelSelection reads.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {

	/// <summary>
	/// These flags are static and would survive a scene load. Start resets both, so the cash reward
	/// and the interstitial happen once per loaded scene.
	/// </summary>
	static public bool check = true;
	static public bool adschkr = true;
	int cash;
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject allBG;
	public GameObject brakepad;
	public GameObject racepad;
	public GameObject left;
	public GameObject right;
	public GameObject timebg;
	public GameObject pausebg;
	public GameObject cashbar;
	public GameObject bikemeter;
	public TextMesh timesuccess;
	public TextMesh timefail;
	public TextMesh tmcash ;

	private int[] timeToCompleteLevels =	 { 0 , 0 , 0 , 10 , 160 , 140 , 120	, 100 , 120 , 130 , 145 , 150 , 165    } ;
	static public bool restartcar;

	public GameObject btn_Paused;
	static public bool ads = false ;


	// Use this for initialization
	void Start () {
		adschkr = true ;
		check = true;	

		// Dialogs leave timeScale at 0, and timeScale persists across scene loads, so a newly
		// loaded scene would start frozen without this reset.
		Time.timeScale = 1;
	
		// This replaces any inspector value with a lookup by path. Find returns null when the
		// object is missing or inactive, which ShowAdd checks for.
		btn_Paused = GameObject.Find ("controllers/pause");

		tmcash.text =  PlayerPrefs.GetInt ("myCash").ToString();


	}
	
	// Update is called once per frame
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject loading;
	void Update () {


		ray = cam.ScreenPointToRay (Input.mousePosition);
		// Buttons are world-space colliders told apart only by their collider name.
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "main") {
					Application.LoadLevel(0);
				}

				if (hit.collider.name == "Resume") {

					// Dia_Paused(false) mutes audio, hides the controls and zeroes timeScale.
					// Volume, controls and timeScale must therefore be restored after this call,
					// as the following lines do.
					Dia_Paused(false);
					AudioListener.volume = 1;
					// The time bar is hidden on scenes 4, 6, 7, 9 and 12 and shown on 5, 8, 10, 11
					// and 13. On any other scene it stays hidden, as Dia_Paused left it.
					if(Application.loadedLevel == 4 ||Application.loadedLevel == 6||Application.loadedLevel == 7||Application.loadedLevel == 9||Application.loadedLevel == 12)
					{
						timebg.SetActive(false);
					}
					if(Application.loadedLevel == 5 ||Application.loadedLevel == 8||Application.loadedLevel == 10||Application.loadedLevel == 11||Application.loadedLevel == 13)
					{
						timebg.SetActive(true);
					}
					racepad.GetComponent<UnityEngine.UI.Image>().enabled = true;
					brakepad.GetComponent<UnityEngine.UI.Image>().enabled = true;
					left.GetComponent<UnityEngine.UI.Image>().enabled = true;
					right.GetComponent<UnityEngine.UI.Image>().enabled = true;
					bikemeter.SetActive (true);
					TimeController.isGamePaused = false;
						Time.timeScale = 1;
				}
				if (hit.collider.name == "Restart") {
				
				AudioListener.volume = 1;			
				Application.LoadLevel(Application.loadedLevel);
						loading.SetActive(true);
				restartcar = true;
				}
				if (hit.collider.name == "next") {
				AudioListener.volume = 1;
					Application.LoadLevel(Application.loadedLevel + 1);
				}

		}


		

	

		
	}

	/// <summary>
	/// adschkr is cleared after the first call, so at most one interstitial is shown per scene. The
	/// pause button is hidden on every call when it was found.
	/// </summary>
	public void ShowAdd()
	{
		
		if (adschkr) {

			AdMob.showInterstitial ();

			adschkr = false;
		}

		if(btn_Paused){

			btn_Paused.SetActive (false);
		}

}

	public void Dia_Success(){

		TimeController.isGamePaused = true;
		AudioListener.volume = 0;
		success.SetActive(true);
		racepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		brakepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		left.GetComponent<UnityEngine.UI.Image>().enabled = false;
		right.GetComponent<UnityEngine.UI.Image>().enabled = false;
		bikemeter.SetActive (false);
		timebg.SetActive(false);
		allBG.SetActive(true);

	


		DisableVehControls (false);


		Time.timeScale =0;



		ShowAdd ();

		if(check){

		// Example: with 250 stored, the first success in a scene stores 350. Later calls in the
		// same scene skip this because check is now false.
		PlayerPrefs.SetInt ("myCash",PlayerPrefs.GetInt ("myCash")+ 100 );
		tmcash.text =  PlayerPrefs.GetInt ("myCash").ToString();
		check = false;
	
		}
		// Unlock progress is the scene index minus 2 and only grows. Finishing scene 7 raises
		// LevelOpen to 5 unless it is already 5 or more.
		if(PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel-2)
		{
			PlayerPrefs.SetInt ("LevelOpen",Application.loadedLevel-2);
		}

}

	public void Dia_Failed(){
		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		racepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		brakepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		left.GetComponent<UnityEngine.UI.Image>().enabled = false;
		right.GetComponent<UnityEngine.UI.Image>().enabled = false;
		bikemeter.SetActive (false);
		timebg.SetActive(false);
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls (false);
		Time.timeScale =0;
		
		ShowAdd ();
}
	/// <summary>
	/// Whatever show is, this mutes audio, hides the driving controls and time bar, and freezes
	/// time; callers that resume must undo these afterwards.
	/// </summary>
	public void Dia_Paused(bool show){
		
		AudioListener.volume = 0;

		paused.SetActive(show);
		allBG.SetActive(show);

		// Given !show, the pause and cash bars are hidden while the pause panel is open.
		DisableVehControls (!show);

		timebg.SetActive(false);
		racepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		brakepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		left.GetComponent<UnityEngine.UI.Image>().enabled = false;
		right.GetComponent<UnityEngine.UI.Image>().enabled = false;
		bikemeter.SetActive (false);
		Time.timeScale =0;

	}

	public void Dia_GameOver(){
		TimeController.isGamePaused = true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls (false);
		
		ShowAdd ();
		
	}
	public void Dia_TimesUp(){


		AudioListener.volume = 0;
		TimeController.isGamePaused = true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		timebg.SetActive(false);
		DisableVehControls (false);

		racepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		brakepad.GetComponent<UnityEngine.UI.Image>().enabled = false;
		left.GetComponent<UnityEngine.UI.Image>().enabled = false;
		right.GetComponent<UnityEngine.UI.Image>().enabled = false;
		bikemeter.SetActive (false);
		

		Time.timeScale =0;
				
		ShowAdd ();
}

	/// <summary>
	/// Passing true shows pausebg and cashbar; passing false hides them.
	/// </summary>
	public void DisableVehControls(bool show){

		pausebg.SetActive(show);
		cashbar.SetActive (show);
	}

	public void Btn_Main(){
		Application.LoadLevel(0);
	}
	public void Btn_Restart(){
		Application.LoadLevel(Application.loadedLevel);
		loading.SetActive(true);
		restartcar = true;
	}
	public void Btn_Next(){

		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void Btn_Resume(){

	
		Dia_Paused(false);
		AudioListener.volume = 1;
		if(Application.loadedLevel == 4 ||Application.loadedLevel == 6||Application.loadedLevel == 7||Application.loadedLevel == 9||Application.loadedLevel == 12)
		{
			timebg.SetActive(false);
		}
		if(Application.loadedLevel == 5 ||Application.loadedLevel == 8||Application.loadedLevel == 10||Application.loadedLevel == 11||Application.loadedLevel == 13)
		{
			timebg.SetActive(true);
		}
		racepad.GetComponent<UnityEngine.UI.Image>().enabled = true;
		brakepad.GetComponent<UnityEngine.UI.Image>().enabled = true;
		left.GetComponent<UnityEngine.UI.Image>().enabled = true;
		right.GetComponent<UnityEngine.UI.Image>().enabled = true;
		bikemeter.SetActive (true);
		TimeController.isGamePaused = false;
	Time.timeScale =1;
	}
}
