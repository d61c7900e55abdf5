/*
 * Runs one level. Start resets shared state, activates the objective for
 * StaticVariables.LevelCounter, and sets its text and time limit. Each frame Update counts down
 * while no overlay is open, shows the clock, and checks StaticVariables.GameSuccess, which
 * GoalScript sets. A win or a timeout starts a chain of Invoke calls that plays music, opens the
 * success or fail screen, freezes time and shows an interstitial. A win also unlocks the next
 * level in PlayerPrefs.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{
		public GameObject[] Objectives;
		public GameObject Buttons;
		public GameObject PauseScreen;
		public GameObject ObjFail;
		public GameObject ObjSuccess;
		public GameObject Objective;
		public GameObject FootBallBar;
		private float targetTime;
		private AudioScript mAudioScript;
		public TextMesh TimeText;
		public TextMesh ObjText;
		public TextMesh ObjText2;
		/// <summary>
		/// Makes sure the win or fail chain starts only once, even though Update sees the end
		/// condition on every later frame.
		/// </summary>
		private bool oneTimeAd=true;
       void Awake()
       { 
         AdNetwork.PreLoad_AdMobInterstitial();
       }
	   
		void Start ()
		{
				Time.timeScale = 1.0f;
				StaticVariables.reset ();
				InitializeLevel ();
				mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		}

		void InitializeLevel ()
		{
				// Objectives counts from 0 and levels from 1, so LevelCounter 4 activates only
				// Objectives[3].
				for (int i = 0; i < Objectives.Length; i++) {
						if (i == StaticVariables.LevelCounter - 1) {
								Objectives [i].SetActive (true);
						} else {
								Objectives [i].SetActive (false);
						}
				}

		// Levels 1 to 5 get 120 seconds and levels 6 to 10 get 180. Any other LevelCounter leaves
		// targetTime at 0, so Update takes the timeout path on its first frame unless GameSuccess
		// is set.
		if (StaticVariables.LevelCounter == 1) {
			ObjText.text="Hit the football";
			ObjText2.text="in the Goal!!";
			targetTime = 120;
		}
		
		if (StaticVariables.LevelCounter ==2) {
		ObjText.text="Avoid the obstacles";
		ObjText2.text="goal the football!!";					
		targetTime = 120;
		}

		
		if (StaticVariables.LevelCounter == 3) {
			ObjText.text="Hit the football";
			ObjText2.text="over the ramps!!";
		targetTime = 120;
		}		
		
		if (StaticVariables.LevelCounter == 4) {
		ObjText.text="Hit the football";
		ObjText2.text="in the goal!!";
		targetTime = 120;
		}
		
		if (StaticVariables.LevelCounter == 5) {
		 ObjText.text="Hit the football using container";
		 ObjText2.text="in the Goal!!";
			targetTime = 120;
		}		
		
		if (StaticVariables.LevelCounter == 6) {
				FootBallBar.SetActive(true);
		ObjText.text="Hit 2 footballs";
		ObjText2.text="in the Goal!!";
			targetTime = 180;
		}
			
		if (StaticVariables.LevelCounter == 7) {
			ObjText.text="Hit The Football";
		ObjText2.text="In The Goal!!";
			targetTime = 180;
		}
		
		if (StaticVariables.LevelCounter == 8) {
			ObjText.text="Avoid the obstacles";
		ObjText2.text="goal the football!!";
			targetTime = 180;
		}
		
		if (StaticVariables.LevelCounter == 9) {
		ObjText.text="Goal the football";
		ObjText2.text="in the zig zag wall!!";
		targetTime = 180;
		}

		if (StaticVariables.LevelCounter == 10) {
		ObjText.text="Hit the goal";
		ObjText2.text="in the maze!!";			
		targetTime = 180;
		}
		
		}

	
		void Update ()
		{
				if (ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy) {
						Buttons.SetActive (false);
				} else if (!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !Objective.activeInHierarchy) {
						Buttons.SetActive (true);
				}
		
				if (!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy && !ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy) {
						targetTime -= Time.deltaTime;
				}

				// The time is formatted before the clamp, but a slightly negative value such as
				// -0.3 still prints as 00:00 because the casts truncate toward zero.
				TimeText.text = ToHourseMinutesSeconds (targetTime);

				if (targetTime <= 0.0f) {
						targetTime = 0.0f;
				}

				if (StaticVariables.GameSuccess) {
						// If SelectedLevel is 3 when the level is won, currentLevel is 4. It is
						// saved only if 4 is within Objectives.Length and larger than the stored
						// count, so replaying an earlier level never lowers progress.
						int currentLevel = PlayerPrefs.GetInt ("SelectedLevel") + 1;
						int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
						if (currentLevel <= Objectives.Length && UnlockedLevels < currentLevel) {	
								PlayerPrefs.SetInt ("UnlockedLevels", currentLevel);
						}
						if(oneTimeAd)
						{
						
						oneTimeAd=false;
						// Success is checked before the timer, so a goal on the frame the clock
						// reaches zero counts as a win. Invoke runs on scaled time, so the delay
						// does not advance while timeScale is 0.
						Invoke("WinAnimPlay",2f);
						}
			
				} else if (targetTime <= 0.0f) {
						if(oneTimeAd)
						{
							oneTimeAd=false;
							Invoke("FailAnimPlay",1f);
						}
				}
		}
		
		void WinAnimPlay()
		{
		mAudioScript.playMusic(0);
		Invoke("WaitObjSuccess",1.5f);
		}
		
		void FailAnimPlay()
		{
		mAudioScript.playMusic(0);
		Invoke("WaitForFail",1.5f);
		}

		void WaitObjSuccess()
		{
					ObjSuccess.SetActive (true);
					Time.timeScale = 0.0f;
			AdNetwork.PreLoad_AdMobInterstitial();
			AdNetwork.showAdMobInterstitial();				
		}
		
		void WaitForFail()
		{
					ObjFail.SetActive (true);
					Time.timeScale = 0.0f;
			AdNetwork.PreLoad_AdMobInterstitial();			
			AdNetwork.showAdMobInterstitial();	
		}
				

		/// <summary>
		/// 125.7 seconds gives minutes (int)125.7 / 60 = 2 and s = 5.7, so it prints 02:05.
		/// </summary>
		private string ToHourseMinutesSeconds (float seconds)
		{
				float s = seconds % 60;
				int minutesTemp = (int)seconds / 60;
				return ToDualDigit (minutesTemp) + ":" + ToDualDigit ((int)s);
		}

		private string ToMinutesSeconds (float seconds)
		{
				float s = seconds % 60;
				int minutesTemp = (int)seconds / 60;
				if (!ToDualDigit ((int)s).Equals ("00")) {
						return ToDualDigit (minutesTemp) + "Min, " + ToDualDigit ((int)s) + "Sec";
				}
				return ToDualDigit (minutesTemp) + "Minutes";
		}

		private string ToDualDigit (int value)
		{
				if (value < 10) {
						return "0" + value;
				} else
						return string.Empty + value;
		}
}
