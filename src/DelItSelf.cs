using UnityEngine;

/// <summary>
/// Moves the object up 0.1 units every frame, so speed depends on frame rate. At 60 fps that is 6
/// units per second.
/// </summary>
public class DelItSelf : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y +.1f , transform.localPosition.z );
	}


}
