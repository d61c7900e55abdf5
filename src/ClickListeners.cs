/*
 * Shows only the dinosaur picked by StaticVariables.DinoId and, on level 10, moves it and the
 * football to the set spawn points. It wires the pause button: pressing plays a click, and
 * releasing freezes time, opens the pause object and shows an interstitial. Each frame it hides
 * the controls and pause button while the pause object is open.
 */
using UnityEngine;

public class ClickListeners : MonoBehaviour
{
		public GameObject Controls;
		public GameObject Pause;
		public GameObject PauseObj;
		public GameObject Football;
		public GameObject[] Dinos;
		
		private AudioScript mAudioScript;
		public Transform Position;
		public Transform FootballPos;

		void Awake ()
		{
				AdNetwork.PreLoad_AdMobInterstitial ();
		}

		void PauseClickListener (GameObject sender)
		{
				mAudioScript.playButtonClickSound ();
		}

		void PauseUpClickListener (GameObject sender)
		{
				// Time stays frozen until a later scene's Start sets timeScale back to 1.
				Time.timeScale = 0;
				PauseObj.SetActive (true);
				AdNetwork.PreLoad_AdMobInterstitial ();
				AdNetwork.showAdMobInterstitial ();
		}

		// Use this for initialization
		void Start ()
		{
		
				Pause.GetComponent<DialogButton> ().TouchDown_Click_Event += PauseClickListener;
				Pause.GetComponent<DialogButton> ().TouchUp_Click_Event += PauseUpClickListener;	
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
				mAudioScript.playMusic (-1);
				for (int i = 0; i < Dinos.Length; i++) {
						// DinoId counts from 1, so DinoId 2 activates Dinos[1] and deactivates
						// every other entry.
						if (i == StaticVariables.DinoId - 1) {
								Dinos [i].SetActive (true);
								if (StaticVariables.LevelCounter == 10) {
				Dinos [i].transform.position = Position.transform.position;
				Dinos [i].transform.rotation = Position.transform.rotation;
				Football.transform.position = FootballPos.transform.position;
								}
						} else {
								Dinos [i].SetActive (false);
						}
				}
		}

		void Update ()
		{
				if (PauseObj.activeInHierarchy) {
						Controls.SetActive (false);
						Pause.SetActive (false);
				} else if (!PauseObj.activeInHierarchy) {
						Controls.SetActive (true);
						Pause.SetActive (true);
				}
		}

}
