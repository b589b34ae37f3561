/*
 * Runs one level for the vehicle: an intro camera shot and a 3-2-1-GO countdown, after which it
 * turns on the controls and timer and lets physics move the body. Collisions end the level.
 * Hitting Ground shows the blast and, three seconds later, the failure dialog. Reaching
 * destination shows success after one second. Both endings freeze scaled time by setting
 * Time.timeScale to 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CarPosition : MonoBehaviour {
    static public int counter;

    public TextMesh result;
    public TextMesh levelstart;

    public GameObject controls;

    public GameObject destination;
    public GameObject smoothcam;
    public GameObject pause;
    public GameObject red;
    public GameObject yellow;

    public GameObject maincamera;
    public GameObject timedis;
    public GameObject ground;
    public GameObject blast;
    public GameObject bikebody;
    public GameObject bikecam;
    public GameObject cashbr;
    public GameObject timebr;

    bool check;

	// Use this for initialization
	void Start () {

        counter = 0;
        check = false;

        // The value in excavatorselectionscript.bus picks which body variant is shown; any value
        // other than 1 or 2 enables neither.
        if (excavatorselectionscript.bus == 1)
        {
            yellow.SetActive(true);
        }

        if (excavatorselectionscript.bus == 2)
        {
            red.SetActive(true);
        }
        // Controls and the countdown text stay hidden until LevelStart has finished.
        controls.SetActive(false);
        levelstart.gameObject.SetActive(false);
        StartCoroutine("LevelStart");
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnCollisionEnter(Collision hit)
    {
        if (hit.collider.name == "Ground")
        {
            blast.SetActive(true);
            StartCoroutine("LevelFailed");
        }

        if (hit.collider.name == "destination")
        {
            StartCoroutine("LevelComplete");
        }
    }

    IEnumerator LevelComplete()
    {
        yield return new WaitForSeconds(1);

        destination.SetActive(false);

            timedis.GetComponent<TimeController>().enabled = false;
            cashbr.SetActive(false);
            timebr.SetActive(false);

            maincamera.GetComponent<GameDialogs>().Dia_Success();

            // With timeScale at 0, scaled time stops, so WaitForSeconds waits started after this
            // will not finish until timeScale is raised again.
            Time.timeScale = 0;
    }

    IEnumerator LevelFailed()
    {
        yield return new WaitForSeconds(3);
        maincamera.GetComponent<GameDialogs>().Dia_Failed();
        bikebody.SetActive(false);
        Time.timeScale = 0;
    }

    IEnumerator LevelStart()
    {
        // A zero-second wait still defers the rest of the coroutine by at least one frame.
        yield return new WaitForSeconds(0f);

        pause.SetActive(false);
        cashbr.SetActive(false);
        timebr.SetActive(false);

        smoothcam.SetActive(true);

        yield return new WaitForSeconds(8.6f);

        smoothcam.GetComponent<CharterScript>().enabled = false;

        // SendMessageUpwards calls scriptoffF on bikecam and its parents, and logs an error if no
        // component there has that method.
        bikecam.SendMessageUpwards("scriptoffF");

        levelstart.gameObject.SetActive(true);

        // Each step holds for one second, so the countdown takes four seconds and play starts
        // about 12.6 seconds after Start.
        levelstart.text = "3";
        yield return new WaitForSeconds(1);

        levelstart.text = "2";
        yield return new WaitForSeconds(1);

        levelstart.text = "1";
        yield return new WaitForSeconds(1);

        levelstart.text = "GO";
        yield return new WaitForSeconds(1);

        levelstart.gameObject.SetActive(false);

        pause.SetActive(true);
        cashbr.SetActive(true);
        timebr.SetActive(true);

        controls.SetActive(true);

        timedis.GetComponent<TimeController>().enabled = true;
        // The body stays kinematic until this point, so physics cannot move it during the intro.
        transform.rigidbody.isKinematic = false;
    }
}
