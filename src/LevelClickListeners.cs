/*
 * Level select screen. Start reads the saved unlock count, hides the dark overlays and enables
 * colliders only on unlocked level buttons, shows a StartApp interstitial and attaches a pair of
 * handlers to every button. Pressing a button plays a click. Releasing a level button checks the
 * unlock count again, stores the level in StaticVariables.LevelCounter and PlayerPrefs, and loads
 * the Levels scene. Back and Escape return to ModeSelection.
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour
{
		public GameObject Level1;
		public GameObject Level2;
		public GameObject Level3;
		public GameObject Level4;
		public GameObject Level5;
		public GameObject Level6;
		public GameObject Back;
		public GameObject Level7;
		public GameObject Level8;
		public GameObject Level9;
		public GameObject Level10;
		
		private AudioScript mAudioScript;

		// Use this for initialization
		void Start ()
		{
		
				// Time.timeScale carries across scene loads, and the level scene sets it to 0 on
				// pause and end screens, so it is set back to 1 here.
				Time.timeScale = 1.0f;
				StartAppManager.ShowStartApp_Interstitial ();

				// PlayerPrefs.GetInt returns 0 for a key that was never written, so on a first run
				// 1 is stored and level 1 stays open.
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels == 0) {
						UnlockedLevels = 1;
						PlayerPrefs.SetInt ("UnlockedLevels", UnlockedLevels);
				}

				// Children of DarkButtons and BrightButtons must be in level order, with child 0
				// for level 1. With UnlockedLevels 3, dark children 0 to 2 are hidden. GetChild
				// throws if UnlockedLevels is larger than the number of children.
				GameObject DarkButtons = GameObject.Find ("DarkButtons");
				for (int i = 0; i < UnlockedLevels; i++) {
						GameObject butt = DarkButtons.transform.GetChild (i).gameObject;
						if (i < UnlockedLevels) {
								butt.SetActive (false);
						}
				}	


				GameObject BrightButtons = GameObject.Find ("BrightButtons");
				// Only the first UnlockedLevels bright buttons keep their colliders, so locked
				// levels cannot be touched. The loop expects at least StaticVariables.MaxLevels
				// children.
				for (int i = 0; i < StaticVariables.MaxLevels; i++) {
						GameObject butt = BrightButtons.transform.GetChild (i).gameObject;
						if (i < UnlockedLevels) {
								butt.GetComponent<BoxCollider> ().enabled = true;
						} else {
								butt.GetComponent<BoxCollider> ().enabled = false;
						}
				}	


				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
				// Each DialogButton gets a touch-down handler that plays the click sound and a
				// touch-up handler that acts. The handlers use mAudioScript, so it is fetched
				// before they are attached.
				Level1.GetComponent<DialogButton> ().TouchDown_Click_Event += Level1ClickListener;
				Level1.GetComponent<DialogButton> ().TouchUp_Click_Event += Level1UpClickListener;	
				Level2.GetComponent<DialogButton> ().TouchDown_Click_Event += Level2ClickListener;
				Level2.GetComponent<DialogButton> ().TouchUp_Click_Event += Level2UpClickListener;	
				Level3.GetComponent<DialogButton> ().TouchDown_Click_Event += Level3ClickListener;
				Level3.GetComponent<DialogButton> ().TouchUp_Click_Event += Level3UpClickListener;	
				Level4.GetComponent<DialogButton> ().TouchDown_Click_Event += Level4ClickListener;
				Level4.GetComponent<DialogButton> ().TouchUp_Click_Event += Level4UpClickListener;	
				Level5.GetComponent<DialogButton> ().TouchDown_Click_Event += Level5ClickListener;
				Level5.GetComponent<DialogButton> ().TouchUp_Click_Event += Level5UpClickListener;	
				Level6.GetComponent<DialogButton> ().TouchDown_Click_Event += Level6ClickListener;
				Level6.GetComponent<DialogButton> ().TouchUp_Click_Event += Level6UpClickListener;	
				Level7.GetComponent<DialogButton> ().TouchDown_Click_Event += Level7ClickListener;
				Level7.GetComponent<DialogButton> ().TouchUp_Click_Event += Level7UpClickListener;
				Level8.GetComponent<DialogButton> ().TouchDown_Click_Event += Level8ClickListener;
				Level8.GetComponent<DialogButton> ().TouchUp_Click_Event += Level8UpClickListener;
				Level9.GetComponent<DialogButton> ().TouchDown_Click_Event += Level9ClickListener;
				Level9.GetComponent<DialogButton> ().TouchUp_Click_Event += Level9UpClickListener;
				Level10.GetComponent<DialogButton> ().TouchDown_Click_Event += Level10ClickListener;
				Level10.GetComponent<DialogButton> ().TouchUp_Click_Event += Level10UpClickListener;
				Back.GetComponent<DialogButton> ().TouchDown_Click_Event += BackClickListener;
				Back.GetComponent<DialogButton> ().TouchUp_Click_Event += BackUpClickListener;	
				mAudioScript.playMusic (-1);
		}

		void Update ()
		{
				// On Android the hardware back key reports KeyCode.Escape, so it does the same as
				// the Back button.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("ModeSelection");
				}
		}

		void AddClickListerToButton (GameObject button)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		}

		void Level1ClickListener (GameObject sender)
		{
				// Only the press on level 1 writes currentLevel. The other presses just play the
				// sound.
				PlayerPrefs.SetInt ("currentLevel", 1);
				mAudioScript.playButtonClickSound ();
		}

		void Level1UpClickListener (GameObject sender)
		{
				// The unlock count is read again here instead of relying on the disabled collider,
				// so a locked level returns without loading. With UnlockedLevels 1, level 1 passes
				// because 1 < 1 is false.
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 1)
						return;
				// LevelCounter tells the Levels scene which objective, timer and spawn to use.
				// MainScript adds 1 to SelectedLevel when it unlocks the next level after a win.
				StaticVariables.LevelCounter = 1;
				PlayerPrefs.SetInt ("SelectedLevel", 1);
				Application.LoadLevel ("Levels");
		}

		void Level2ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level2UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				// Level N loads only when UnlockedLevels is at least N. With UnlockedLevels 2 this
				// level passes, and with 1 it returns.
				if (UnlockedLevels < 2)
						return;
				StaticVariables.LevelCounter = 2;
				PlayerPrefs.SetInt ("SelectedLevel", 2);
				Application.LoadLevel ("Levels");
		}

		void Level3ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level3UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 3)
						return;
				StaticVariables.LevelCounter = 3;
				PlayerPrefs.SetInt ("SelectedLevel", 3);
				Application.LoadLevel ("Levels");
		}

		void Level4ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level4UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 4)
						return;
				StaticVariables.LevelCounter = 4;
				PlayerPrefs.SetInt ("SelectedLevel", 4);
				Application.LoadLevel ("Levels");
		}

		void Level5ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level5UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 5)
						return;
				StaticVariables.LevelCounter = 5;
				PlayerPrefs.SetInt ("SelectedLevel", 5);
				Application.LoadLevel ("Levels");
		}

		void Level6ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level6UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 6)
						return;
				// On level 6, GoalScript counts goals and MainScript needs two footballs within
				// 180 seconds.
				StaticVariables.LevelCounter = 6;
				PlayerPrefs.SetInt ("SelectedLevel", 6);
				Application.LoadLevel ("Levels");
		}

		void Level7ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level7UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 7)
						return;
				StaticVariables.LevelCounter = 7;
				PlayerPrefs.SetInt ("SelectedLevel", 7);
				Application.LoadLevel ("Levels");
		}
		
		void Level8ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level8UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 8)
						return;
				StaticVariables.LevelCounter = 8;
				PlayerPrefs.SetInt ("SelectedLevel", 8);
				Application.LoadLevel ("Levels");
		}

		void Level9ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level9UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 9)
						return;
				StaticVariables.LevelCounter = 9;
				PlayerPrefs.SetInt ("SelectedLevel", 9);
				Application.LoadLevel ("Levels");
		}

		void Level10ClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void Level10UpClickListener (GameObject sender)
		{
				int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
				if (UnlockedLevels < 10)
						return;
				// LevelCounter 10 also makes ClickListeners move the dinosaur and football to
				// their level 10 spawn points.
				StaticVariables.LevelCounter = 10;
				Application.LoadLevel ("Levels");
		}

		void BackClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void BackUpClickListener (GameObject sender)
		{
				// Leaves saved progress as it is.
				Application.LoadLevel ("ModeSelection");
		}
}
