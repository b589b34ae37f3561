/*
 * Reacts to trigger contacts by collider name and opens the success or failure dialog on the main
 * camera's GameDialogs. In the scenes at build index 4 or 15, the destination only counts once the
 * object named destcube has been touched, which hides that cube and turns line on.
 */
using System.Collections;
using UnityEngine;

public class BikeFinishController : MonoBehaviour {
    public GameObject line;

	// Use this for initialization
	void Start () {
        StartCoroutine("LevelStart");
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider hit)
    {
        // Any other scene index takes the else branch, where destination succeeds without checking
        // whether line is active.
        if (Application.loadedLevel == 4 || Application.loadedLevel == 15)
        {
            // The line shows only once the checkpoint is taken, so without it the destination does nothing.
            if (hit.collider.name == "destination" && line.activeSelf)
            {
                line.SetActive(false);
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            }
            if (hit.collider.name == "Failure")
            {
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            }
            if (hit.collider.name == "destcube")
            {
                // Hiding the touched cube means it can turn line on only once.
                hit.gameObject.SetActive(false);
                line.SetActive(true);
            }

        }
        else
        {
            if (hit.collider.name == "destination")
            {
                line.SetActive(false);
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            }

            if (hit.collider.name == "Failure")
            {
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            }

        }

    }

    IEnumerator LevelStart()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
