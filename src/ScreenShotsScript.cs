/*
 * Saves a screenshot at four times the screen resolution each time F is pressed. Files are
 * numbered from a counter kept in PlayerPrefs, so numbering continues across runs.
 */
using UnityEngine;

public class ScreenShotsScript : MonoBehaviour
{

	private int screenShotNumber;

	void Start ()
	{
		screenShotNumber = PlayerPrefs.GetInt ("ScreenShots");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown ("f")) {
			print ("Screen Shot");
			Application.CaptureScreenshot ("Screenshot" + screenShotNumber + ".png", 4);
			PlayerPrefs.SetInt ("ScreenShots", ++screenShotNumber);
		}
	}
}
