/*
 * Drives the level select screen. Awake loads LevelOpen from PlayerPrefs, turning 0 into 1 and 11
 * into 10. Update then enables the collider and hides the sprite of the first levelOpen entries in
 * levels on every frame. A click raycast from Camera.main plays bsound and loads the scene named
 * by the hit collider, or the scene three indices back for backBtn.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public bool check;

	public GameObject 	backBtn;

	public GameObject loading;

	RaycastHit hit;
	public GameObject[] levels;
	[Range(0,20)]
	public int levelOpen;

	public AudioClip bsound;

	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

	void Awake()
	{

		Debug.Log (PlayerPrefs.GetInt("LevelOpen"));
				if(PlayerPrefs.GetInt("LevelOpen") == 0){

					PlayerPrefs.SetInt("LevelOpen",1);
				}
				if (PlayerPrefs.GetInt ("LevelOpen") == 11) {
					PlayerPrefs.SetInt ("LevelOpen", 10);
				}
				levelOpen = PlayerPrefs.GetInt ("LevelOpen");
	}

	// Use this for initialization
	void Start () {

	if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
	}

	// Update is called once per frame
	void Update () {
		// Escape, which is the Android back key, loads the previous scene index.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
				
				Application.LoadLevel(Application.loadedLevel - 1);

		}
		
		// levels must hold at least levelOpen entries, or indexing throws.
		for(int i = 0 ; i<levelOpen ; i ++){

			levels[i].GetComponent<BoxCollider>().enabled =true;
			levels[i].GetComponent<SpriteRenderer>().enabled =false;
		}

		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		if (check && Input.GetMouseButtonDown(0)) {
			
			GetComponent<AudioSource>().PlayOneShot(bsound);
		
		if(hit.collider!=null && hit.collider.gameObject!=backBtn)
		{
			loading.SetActive(true);
			Application.LoadLevel(hit.collider.name);
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel - 3);
		}
		
		
	}
}
}
