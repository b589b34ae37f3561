/*
 * Each frame casts a ray up to 20 units along the object's local down axis. The first time it hits
 * a collider named "Parking", the object snaps to parkingRef's x, z and rotation and activates
 * parking; status is never cleared, so this happens only once.
 */
using UnityEngine;

public class Detection : MonoBehaviour {


	public GameObject parking;
	public GameObject 	parkingRef;
	bool 		status;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		Vector3 fwd = transform.TransformDirection(Vector3.up);
		
		if (Physics.Raycast (transform.position, -fwd, out hit, 20)) {
			if( hit.collider.name == "Parking" ){
				if(status == false){
					transform.position = new Vector3( parkingRef.transform.position.x , transform.position.y , parkingRef.transform.position.z);
					transform.rotation = parkingRef.transform.rotation;
					status = true ;
					parking.SetActive(true);
				}
			}
		}       
	}

}
