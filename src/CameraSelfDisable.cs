/*
 * Turns on a second camera once the game starts, moves it onto the main camera, then switches it
 * off. Start checks Constants.BeginPressed every 0.1 seconds. Once it is set, Start enables the
 * camera and starts AnimateCamera. That coroutine waits 3 seconds, reparents and tweens to the
 * main camera over 2 seconds, then deactivates the object at the 2.5-second mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraSelfDisable : MonoBehaviour {

    private GameObject mainCam;

	IEnumerator Start () {
        while (!Constants.BeginPressed)
        {
            yield return new WaitForSeconds(0.1f);
        }

        gameObject.GetComponent<Camera>().enabled = true;

        mainCam = GameObject.FindGameObjectWithTag("MainCamera");

        StartCoroutine("AnimateCamera");
	}

    IEnumerator AnimateCamera()
    {
        yield return new WaitForSeconds(3f);
            gameObject.transform.parent = mainCam.transform.parent;
            LeanTween.move(gameObject, mainCam.transform.position, 2f).setEase(LeanTweenType.linear);
            // Quaternion.Lerp clamps t to the range 0..1, so a t of 2 sets the main camera's
            // rotation at once instead of blending toward it.
            transform.rotation = Quaternion.Lerp(transform.rotation, mainCam.transform.rotation, 2f);
                yield return new WaitForSeconds(2.5f);
                gameObject.SetActive(false);
    }

     

	// Update is called once per frame
	void Update () {}
}
