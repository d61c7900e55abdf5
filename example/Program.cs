/*
 * Plays one scripted round and prints it: a new player opens level select, touches a locked and an
 * unlocked level, steers with the mouse on the joystick, pauses, scores, presses F, then lets
 * level 2's clock run out. Application.LoadLevel empties the object list, so each screen is
 * rebuilt through Screens right after it, and a Host.Frame then runs the scripts' Start. Lines
 * from Say carry "> " so they stand apart from the lines Host.Say prints for sounds, ads and scene
 * loads.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part of Unity, which is not rebuilt here: it builds each screen's objects as its
/// scene would, runs frames, and plays one round through, printing what a player would see or hear.
/// </summary>
public static class Program
{
	static void Main ()
	{
		Say ("A new player: UnlockedLevels back to 0.");
		// Prefs are kept in a file between runs, so any value an earlier run left is overwritten
		// here.
		PlayerPrefs.SetInt ("UnlockedLevels", 0);
		// LoadLevel must come before the screen is built: it empties the object list, and the
		// music clip is named after loadedLevelName.
		Application.LoadLevel ("LevelSelection");
		OpenLevelSelect ();

		// Tap reaches a button only while its collider is enabled; the locked level's collider is
		// off, so nothing loads.
		Host.Tap (GameObject.Find ("Level2"));
		Say ("Touched locked level 2: the scene is still " + Application.loadedLevelName);
		Host.Tap (GameObject.Find ("Level1"));
		MainScript main = OpenLevel ();

		Transform joystick = GameObject.Find ("Joystick").transform;
		Transform player = GameObject.FindWithTag ("Player").transform;
		Say ("The view is turned 45 degrees about the player.");
		GameObject.Find ("Main Camera").GetComponent<SmoothFollowOld> ().angle_offsetX = 45;
		Host.Frame (0.1f);
		// At 1280x720 this is (192, 108), the knob's centre; its pixelInset box spans 142 to 242
		// across and 58 to 158 up. Frame clears mouseDown afterwards, so the press lasts one
		// frame.
		Input.mousePosition = new Vector3 (0.15f * Screen.width, 0.15f * Screen.height, 0);
		Input.mouseDown = true;
		Host.Frame (0.1f);
		Say ("Joystick pressed: the player turned to the camera's heading, " + Heading (player));
		Input.mousePosition = new Vector3 (0.3f * Screen.width, 0.18f * Screen.height, 0);
		Screens.Run (2);
		Say ("Dragged for 2 s: knob at " + joystick.position + ", player at " + player.position + ", " + Heading (player));
		Input.mouseUp = true;
		Host.Frame (0.1f);
		Say ("Released: knob back at " + joystick.position);
		Transform soldier = GameObject.Find ("Soldier").transform;
		Say ("The soldier on patrol is at " + soldier.position + ", " + Heading (soldier) + ", clock " + main.TimeText.text);

		Host.Tap (GameObject.Find ("Pause"));
		Host.Frame (0.1f);
		Say ("Paused: time scale " + Time.timeScale + ", pause panel shown " + main.PauseScreen.activeSelf + ", controls shown " + (GameObject.Find ("Controls") != null));
		Say ("The pause panel's resume button: panel closed, time scale 1.");
		main.PauseScreen.SetActive (false);
		// Frame multiplies each step by timeScale, so at 0 the clock and any pending Invokes would
		// stand still.
		Time.timeScale = 1;

		Say ("The ball rolls into the goal.");
		GameObject.Find ("Goal").SendMessage ("OnTriggerEnter", GameObject.Find ("Football").GetComponent<Collider> ());
		// In the tests the success panel comes about 1.8 + 0.4 + 1.5 = 3.7 s after the goal, so 4
		// s is enough.
		Screens.Run (4);
		Say ("Success panel shown " + main.ObjSuccess.activeSelf + ", time scale " + Time.timeScale + ", unlocked levels " + PlayerPrefs.GetInt ("UnlockedLevels"));

		Say ("F held for a frame.");
		Input.keys.Add ("f");
		Host.Frame (0.1f);
		Input.keys.Remove ("f");

		Application.LoadLevel ("LevelSelection");
		OpenLevelSelect ();
		// The win above raised UnlockedLevels from 1 to 2, so level 2's button is now open.
		Host.Tap (GameObject.Find ("Level2"));
		main = OpenLevel ();
		Say ("Nobody plays: 125 s go by.");
		Screens.Run (125);
		Say ("Clock " + main.TimeText.text + ", fail panel shown " + main.ObjFail.activeSelf + ", time scale " + Time.timeScale);
	}

	static void OpenLevelSelect ()
	{
		Screens.LevelSelect ();
		Host.Frame (0.1f);
		// A level counts as open when its button's BoxCollider is enabled.
		Say ("Level select, open levels: " + string.Join (", ", Enumerable.Range (1, StaticVariables.MaxLevels).Where (n => GameObject.Find ("Level" + n).GetComponent<BoxCollider> ().enabled)));
	}

	static MainScript OpenLevel ()
	{
		Screens.Levels ();
		Host.Frame (0.1f);
		MainScript main = GameObject.Find ("MainScript").GetComponent<MainScript> ();
		Say ("Level " + StaticVariables.LevelCounter + ": " + main.ObjText.text + " " + main.ObjText2.text + ", clock " + main.TimeText.text);
		Say ("The objective panel's own button closes it.");
		main.Objective.SetActive (false);
		Screens.Run (1);
		Say ("Clock after 1 s: " + main.TimeText.text);
		return main;
	}

	static string Heading (Transform t)
	{
		return "heading " + t.localEulerAngles.y.ToString ("0.0") + " degrees";
	}

	static void Say (string line)
	{
		Console.WriteLine ("> " + line);
	}
}
