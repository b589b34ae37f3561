/*
 * Runs the parking sequences for the player's vehicle. OnTriggerEnter matches the touched trigger
 * by name, disables it, snaps the vehicle onto a reference transform, makes its rigidbody
 * kinematic and starts a coroutine by name. Each coroutine waits, switches from the car camera to
 * the main camera, plays animations or toggles effects, then starts LevelComplete and hides the
 * controls. All but XYZ also make the rigidbody non-kinematic again. LevelComplete uses the
 * GameDialogs component on the object tagged MainCamera to show the success dialog. Coroutines are
 * started by string name, so renaming one breaks its start without a compile error.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {

	public GameObject parking;  
	public GameObject parking1; 
	public GameObject parking2;
	public GameObject parking3; 
	public GameObject parking4;
	public GameObject parking5; 
	public GameObject parking6; 
	public GameObject objdoor;
	/// <summary>
	/// Snap targets: parkingRef for Parking1, ParkingRef1 for Parking2, parkingRef2 for Parking3,
	/// and parkingref3 to parkingref6 for Parking4 to Parking7.
	/// </summary>
	public GameObject parkingRef;
	public GameObject ParkingRef1;
	public GameObject parkingRef2;
	public GameObject parkingref3;
	public GameObject parkingref4;
	public GameObject parkingref5;
	public GameObject parkingref6;
	public GameObject mechanic;
	public GameObject mainCamera;
	public GameObject carCamera;
	public GameObject board;
	public GameObject destination;
	public GameObject arrow;
	public GameObject colliders;
	public GameObject  taskStatement;
	public GameObject  controls;
	public GameObject bonat;
	public GameObject bluecar1;
	public GameObject bluecar;
	public GameObject mixcolorcar;
	public GameObject tire1;
	public GameObject tire2;
	public GameObject rotation1;
	public GameObject rotation2;
	public GameObject door1;
	public GameObject door2;
	public GameObject smoke;
	public GameObject dumycar;
	public GameObject dcar;
	public GameObject waterfall;
	public GameObject waterfall2;
	public GameObject rotationtire1;
	public GameObject rotationtire2;
	public GameObject[] objLife;



	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {

   
	}


	/// <summary>
	/// A collider has only one name, so at most one branch runs. Each branch deactivates the
	/// trigger object first, which stops that trigger from firing again.
	/// </summary>
	void OnTriggerEnter(Collider hit){

		if(hit.collider.name == "Parking1"){
			
			hit.collider.gameObject.SetActive(false);
			// Parking1 and Parking3 keep the vehicle's own height and take only x and z from the
			// reference; the other parking branches copy the full position.
			transform.position = new Vector3( parkingRef.transform.position.x , transform.position.y , parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			// Kinematic holds the snapped pose against physics while the coroutine runs.
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("ABC");
			
		}
		
		if(hit.collider.name == "Parking2"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( ParkingRef1.transform.position.x , ParkingRef1.transform.position.y , ParkingRef1.transform.position.z);
			transform.rotation = ParkingRef1.transform.rotation;
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("XYZ");
			
		}

		if(hit.collider.name == "Parking3"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( parkingRef2.transform.position.x , transform.position.y , parkingRef2.transform.position.z);
			transform.rotation = parkingRef2.transform.rotation;
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L3");
			
		}

		// Parking4 leaves arrow and destination visible and does not end the level; BoardUp only
		// raises the board.
		if(hit.collider.name == "Parking4"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( parkingref3.transform.position.x , parkingref3.transform.position.y , parkingref3.transform.position.z);
			transform.rotation = parkingref3.transform.rotation;
			transform.rigidbody.isKinematic = true;
			StartCoroutine("BoardUp");
			
		}

		if(hit.collider.name == "Parking5"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( parkingref4.transform.position.x , parkingref4.transform.position.y , parkingref4.transform.position.z);
			transform.rotation = parkingref4.transform.rotation;
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L4");
			
		}

		// Doors does no snap or freeze; it only opens the two doors.
		if(hit.collider.name == "Doors"){
			
			hit.collider.gameObject.SetActive(false);
			StartCoroutine("MovingAside");
			
		}

		if(hit.collider.name == "Parking6"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( parkingref5.transform.position.x , parkingref5.transform.position.y , parkingref5.transform.position.z);
			transform.rotation = parkingref5.transform.rotation;
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L5");
			
		}

		if(hit.collider.name == "Parking7"){
			
			hit.collider.gameObject.SetActive(false);
			transform.position = new Vector3( parkingref6.transform.position.x , parkingref6.transform.position.y , parkingref6.transform.position.z);
			transform.rotation = parkingref6.transform.rotation;
			transform.rigidbody.isKinematic = true;
			arrow.gameObject.SetActive(false);
			destination.gameObject.SetActive(false);
			StartCoroutine("L6");
			
		}

	}

	/// <summary>
	/// The success dialog appears 4 seconds after parking: 1 second here plus the 3 second wait
	/// inside LevelComplete. L3 follows the same timing.
	/// </summary>
	IEnumerator ABC(){
		yield return new WaitForSeconds(1);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);
		
	}	

	/// <summary>
	/// The mechanic walks with CharterScript enabled for 10.4 seconds, then the bonnet drops and
	/// repair plays for 4 seconds. The success dialog opens after 1 + 10.4 + 4 + 3 = 18.4 seconds,
	/// and the rigidbody stays kinematic throughout.
	/// </summary>
	IEnumerator XYZ(){
		yield return new WaitForSeconds(1);
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		mechanic.GetComponent<Animation>().enabled = true; 
		mechanic.animation.CrossFade("walk");
		mechanic.GetComponent<CharterScript>().enabled = true;
		yield return new WaitForSeconds(10.4f);
	   bonat.animation.CrossFade("Down2");
		mechanic.animation.CrossFade("repairing");
		mechanic.GetComponent<CharterScript>().enabled = false;
		yield return new WaitForSeconds(4);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);

	}

	IEnumerator L3(){
		yield return new WaitForSeconds(1);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);
		
	}


	/// <summary>
	/// colliders is switched on and straight back off in the same frame. It therefore stays off for
	/// the 2 seconds the board animation runs and is switched on again afterwards.
	/// </summary>
	IEnumerator BoardUp(){
		yield return new WaitForSeconds(2);
		transform.rigidbody.isKinematic = false;
		board.GetComponent<Animation>().enabled = true; 
		colliders.gameObject.SetActive (true);
		board.animation.CrossFade("BoardUp1");
		colliders.gameObject.SetActive (false);
		yield return new WaitForSeconds(2);
		colliders.gameObject.SetActive (true);
	}


	/// <summary>
	/// tirenew and tirenew2 play 2 seconds apart, and each is followed by enabling rotationtires on
	/// its wheel. The success dialog opens after 4 + 2 + 2 + 4 + 3 = 15 seconds.
	/// </summary>
	IEnumerator L4(){
		yield return new WaitForSeconds(4);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		tire1.GetComponent<Animation>().enabled = true;
		tire1.animation.CrossFade("tirenew");
		yield return new WaitForSeconds(2);
		rotation1.GetComponent<rotationtires>().enabled = true;
		tire2.GetComponent<Animation>().enabled = true;
		tire2.animation.CrossFade("tirenew2");
		yield return new WaitForSeconds(2);
		rotation2.GetComponent<rotationtires>().enabled = true;
		yield return new WaitForSeconds(4);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);
	}

	IEnumerator MovingAside(){
		// A zero-second wait still suspends the coroutine once, so the doors start only after the
		// trigger callback has returned.
		yield return new WaitForSeconds(0);
		transform.rigidbody.isKinematic = false;
		door1.GetComponent<Animation>().enabled = true;
		door1.animation.CrossFade("Door1");
		door2.GetComponent<Animation>().enabled = true;
		door2.animation.CrossFade("Door2");
	}

	/// <summary>
	/// The doors play their _1 clips and smoke shows for 5 seconds. The doors then play Door1 and
	/// Door2 again, and the dialog follows after 1 + 1 + 5 + 2 + 3 = 12 seconds in total.
	/// </summary>
	IEnumerator L5(){
		yield return new WaitForSeconds(1);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		door1.GetComponent<Animation>().enabled = true;
		door1.animation.CrossFade("Door1_1");
		door2.GetComponent<Animation>().enabled = true;
		door2.animation.CrossFade("Door2_1");
		yield return new WaitForSeconds(1);
		smoke.gameObject.SetActive(true);
		yield return new WaitForSeconds(5);
		door1.animation.CrossFade("Door1");
		door2.animation.CrossFade("Door2");


		smoke.gameObject.SetActive(false);
		yield return new WaitForSeconds(2);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);

		
	}
	/// <summary>
	/// The waterfalls run for 2 seconds, then dcar is swapped for dumycar as they stop. The success
	/// dialog opens after 1 + 2 + 2 + 3 = 8 seconds.
	/// </summary>
	IEnumerator L6(){
		yield return new WaitForSeconds(1);
		transform.rigidbody.isKinematic = false;
		mainCamera.gameObject.SetActive(true);
		mainCamera.GetComponent<Camera>().enabled = true;
		carCamera.gameObject.SetActive(false);
		waterfall.gameObject.SetActive (true);
		waterfall2.gameObject.SetActive (true);
		yield return new WaitForSeconds(2);
		dcar.gameObject.SetActive (false);
		dumycar.gameObject.SetActive (true);
		waterfall.gameObject.SetActive (false);
		waterfall2.gameObject.SetActive (false);

		yield return new WaitForSeconds(2);
		StartCoroutine("LevelComplete");
		controls.gameObject.SetActive (false);
		
	}



///////////////////////////// Dialogs	



	IEnumerator LevelComplete(){
		// WaitForSeconds counts scaled time, so this wait only completes while Time.timeScale is
		// above 0.
		yield return new WaitForSeconds(3);
		// The object tagged MainCamera is looked up on each call. If no active one exists,
		// FindWithTag returns null and this line throws.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}

	IEnumerator LevelFailed(){

		yield return new WaitForSeconds(0.5f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();	
		Time.timeScale = 0;
	}
	/// <summary>
	/// BC1, BC and MC each wait 3 seconds, then enable CharterScript on bluecar1, bluecar or
	/// mixcolorcar respectively.
	/// </summary>
	IEnumerator BC1(){
		
		yield return new WaitForSeconds (3);
		bluecar1.GetComponent<CharterScript>().enabled = true;
		
		
	}

	IEnumerator BC(){
		
		yield return new WaitForSeconds (3);
		bluecar.GetComponent<CharterScript>().enabled = true;
		
		
	}
	IEnumerator MC(){

		yield return new WaitForSeconds (3);
		mixcolorcar.GetComponent<CharterScript>().enabled = true;
		
	}
}
