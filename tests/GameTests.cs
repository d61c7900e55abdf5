/*
 * Drives the shared engine state through the screens that Screens builds, one scenario per test:
 * level select and its unlocks, the game screen's setup, pause, clock, goals, win and fail panels,
 * joystick input by mouse and touch, the soldier's patrol, screenshots and ads. xUnit makes a new
 * instance for each test, so the constructor resets the statics before every test. Most tests
 * build a screen, run frames, then read texts, panel states, prefs or the lines in Host.shown.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the rules that they rest on, through the screens that
/// the example builds, driven as the engine would.
/// </summary>
public class GameTests
{
	public GameTests ()
	{
		// File.Delete does nothing when the file is absent; with it gone, GetInt returns 0 for
		// every key.
		File.Delete (PlayerPrefs.path);
		// Clears objects, pending Invokes and the started set, and names the scene Test, which is
		// why the music heard is "Test music".
		Application.LoadLevel ("Test");
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.touches = new Touch[0];
		Input.keys.Clear ();
		// A test that ended on a panel or a pause leaves timeScale at 0.
		Time.timeScale = 1;
		Host.shown.Clear ();
		StaticVariables.LevelCounter = 1;
		StaticVariables.DinoId = 1;
		Advertisement.loaded = false;
	}

	static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	/// <summary>
	/// Does what a tap on the select screen would: sets the counter and SelectedLevel, builds the
	/// screen, runs one frame for Start, then closes the objective panel so the clock can run.
	/// </summary>
	static MainScript PlayLevel (int level)
	{
		StaticVariables.LevelCounter = level;
		PlayerPrefs.SetInt ("SelectedLevel", level);
		Screens.Levels ();
		Host.Frame (0.1f);
		MainScript main = Find ("MainScript").GetComponent<MainScript> ();
		main.Objective.SetActive (false);
		return main;
	}

	static void Goal (GameObject ball)
	{
		Find ("Goal").SendMessage ("OnTriggerEnter", ball.GetComponent<Collider> ());
	}

	static void Mouse (float x, float y)
	{
		Input.mousePosition = new Vector3 (x * Screen.width, y * Screen.height, 0);
	}

	// The end of a round, won or lost: 1.5 s after the whistle, the panel, time frozen and an ad.
	static void PanelFollowsTheWhistle (GameObject panel)
	{
		Assert.Contains ("sound: whistle", Host.shown);
		// Run(1) is 10 frames and Run(0.5) 5 more, so the panel appears between 1 and 1.5 s after
		// the whistle.
		Screens.Run (1);
		Assert.False (panel.activeSelf);
		Screens.Run (0.5f);
		Assert.True (panel.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("AdMob interstitial shown", Host.shown);
	}

	[Fact]
	public void LevelSelectOpensWithLevelOneOnFirstRun ()
	{
		// Set to 0 first to see level select put it back to 1.
		Time.timeScale = 0;
		Screens.LevelSelect ();
		Host.Frame (0.1f);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("StartApp interstitial shown", Host.shown);
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		Transform dark = Find ("DarkButtons").transform;
		// Child 0 is Dark1, hidden because level 1 is open; Dark2 still covers locked level 2.
		Assert.False (dark.GetChild (0).gameObject.activeSelf);
		Assert.True (dark.GetChild (1).gameObject.activeSelf);
		Assert.True (Find ("Level1").GetComponent<BoxCollider> ().enabled);
		Assert.False (Find ("Level2").GetComponent<BoxCollider> ().enabled);
		Assert.Contains ("sound: Test music (looped)", Host.shown);
	}

	[Fact]
	public void PickingAnUnlockedLevelLoadsIt ()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		Screens.LevelSelect ();
		Host.Frame (0.1f);
		Host.Tap (Find ("Level3"));
		Assert.Contains ("sound: click", Host.shown);
		Assert.Equal (3, StaticVariables.LevelCounter);
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.Equal ("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonAndEscapeLeaveLevelSelect ()
	{
		Screens.LevelSelect ();
		Host.Frame (0.1f);
		Host.Tap (Find ("Back"));
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
		Application.LoadLevel ("LevelSelection");
		Screens.LevelSelect ();
		// keysDown is cleared after the frame, so Escape counts for this one frame only.
		Input.keysDown.Add (KeyCode.Escape);
		Host.Frame (0.1f);
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void GameScreenShowsTheChosenDinosaurAtTheLevelTenMarkers ()
	{
		StaticVariables.DinoId = 2;
		StaticVariables.LevelCounter = 10;
		Screens.Levels ();
		Host.Frame (0.1f);
		ClickListeners click = Find ("ClickListeners").GetComponent<ClickListeners> ();
		Assert.Equal (new[] { false, true, false }, System.Array.ConvertAll (click.Dinos, d => d.activeSelf));
		Assert.Equal (click.Position.position, click.Dinos [1].transform.position);
		Assert.Equal (click.FootballPos.position, click.Football.transform.position);
		Assert.Contains ("sound: Test music (looped)", Host.shown);
	}

	[Fact]
	public void PauseFreezesTimeAndShowsThePanel ()
	{
		MainScript main = PlayLevel (1);
		Host.Tap (Find ("Pause"));
		Host.Frame (0.1f);
		Assert.Contains ("sound: click", Host.shown);
		Assert.Equal (0, Time.timeScale);
		Assert.True (main.PauseScreen.activeSelf);
		// Find skips inactive objects, so null means hidden.
		Assert.Null (Find ("Controls"));
		Assert.Null (Find ("Pause"));
		Assert.Contains ("AdMob interstitial shown", Host.shown);
	}

	[Fact]
	public void LevelSixShowsItsObjectiveTimeAndGoalBar ()
	{
		// Set beforehand so the test can see Start clear it.
		StaticVariables.GameSuccess = true;
		StaticVariables.LevelCounter = 6;
		Screens.Levels ();
		Host.Frame (0.1f);
		MainScript main = Find ("MainScript").GetComponent<MainScript> ();
		Assert.False (StaticVariables.GameSuccess);
		// Index 5 is Objective6, the only one left active for level 6.
		Assert.Equal (new[] { 5 }, System.Array.FindAll (new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, i => main.Objectives [i].activeSelf));
		Assert.Equal ("Hit 2 footballs in the Goal!!", main.ObjText.text + " " + main.ObjText2.text);
		Assert.Equal ("03:00", main.TimeText.text);
		Assert.True (main.FootBallBar.activeSelf);
	}

	[Fact]
	public void ClockCountsDownOnceTheObjectivePanelIsClosed ()
	{
		Screens.Levels ();
		// No PlayLevel here: level 1 comes from the constructor and the objective panel is still
		// open, so a second of frames leaves the clock at 02:00.
		Screens.Run (1);
		MainScript main = Find ("MainScript").GetComponent<MainScript> ();
		Assert.Equal ("02:00", main.TimeText.text);
		Assert.False (main.Buttons.activeSelf);
		main.Objective.SetActive (false);
		Screens.Run (1.5f);
		Assert.Equal ("01:58", main.TimeText.text);
		Assert.True (main.Buttons.activeSelf);
	}

	[Fact]
	public void BallInTheGoalWins ()
	{
		PlayLevel (1);
		// The player's collider is a CharacterController, and a goal by it must not count.
		Goal (GameObject.FindWithTag ("Player"));
		Assert.False (StaticVariables.GameSuccess);
		Goal (Find ("Football"));
		Assert.True (StaticVariables.GameSuccess);
	}

	[Fact]
	public void WinUnlocksTheNextLevelThenShowsTheSuccessPanel ()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 1);
		MainScript main = PlayLevel (1);
		Goal (Find ("Football"));
		// After 18 frames the unlock is saved but the whistle is still ahead; 4 more frames bring
		// it.
		Screens.Run (1.8f);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.DoesNotContain ("sound: whistle", Host.shown);
		Screens.Run (0.4f);
		PanelFollowsTheWhistle (main.ObjSuccess);
	}

	[Fact]
	public void ClockAtZeroShowsTheFailPanel ()
	{
		MainScript main = PlayLevel (1);
		// 1205 frames bring the clock to 00:00; the whistle follows within 7 more frames.
		Screens.Run (120.5f);
		Assert.Equal ("00:00", main.TimeText.text);
		Assert.DoesNotContain ("sound: whistle", Host.shown);
		Screens.Run (0.7f);
		PanelFollowsTheWhistle (main.ObjFail);
	}

	[Fact]
	public void MouseOnTheJoystickSteersThePlayer ()
	{
		PlayLevel (1);
		SmoothFollowOld follow = Find ("Main Camera").GetComponent<SmoothFollowOld> ();
		follow.angle_offsetX = 30;
		Host.Frame (0.1f);
		Transform player = GameObject.FindWithTag ("Player").transform;
		Transform knob = Find ("Joystick").transform;
		Mouse (0.15f, 0.15f);
		Input.mouseDown = true;
		Host.Frame (0.1f);
		Assert.Equal (30, player.localEulerAngles.y, 3);
		Assert.Equal (0, follow.angle_offsetX);
		// 640 pixels lies far right of the knob, which stops at 0.2: 0.05 of the width, or 64
		// pixels right of its 0.15 rest.
		Mouse (0.5f, 0.15f);
		Screens.Run (1);
		Assert.Equal (0.2f, knob.position.x, 3);
		Assert.True (player.localEulerAngles.y > 30);
		Assert.True (player.position.magnitude > 0.5f);
		Assert.True (player.animation.IsPlaying ("walk"));
		Assert.Contains ("sound: walking steps", Host.shown);
		Input.mouseUp = true;
		Host.Frame (0.1f);
		Assert.Equal (new Vector3 (0.15f, 0.15f, 0), knob.position);
		Assert.True (player.animation.IsPlaying ("idle"));
	}

	[Fact]
	public void FirstTouchOnTheJoystickHoldsItUntilThatFingerLifts ()
	{
		// With the platform set to Android, the touches below drive the knob.
		Application.platform = RuntimePlatform.Android;
		PlayLevel (1);
		Transform knob = Find ("Joystick").transform;
		// (230, 108) falls inside the knob's box of 142 to 242 by 58 to 158; the unset phase is
		// Began, the enum's first value.
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector3 (230, 108, 0) } };
		Host.Frame (0.1f);
		// 0.17 of 1280 is 217.6 pixels, so the knob has moved toward the finger.
		Assert.True (knob.position.x > 0.17f);
		Input.touches [0].position = new Vector3 (400, 108, 0);
		Host.Frame (0.1f);
		Assert.Equal (0.2f, knob.position.x, 3);
		Input.touches [0].phase = TouchPhase.Ended;
		Host.Frame (0.1f);
		Assert.Equal (0.15f, knob.position.x);
		Assert.False (StaticVariables.isHorseMoving);
		Assert.True (GameObject.FindWithTag ("Player").animation.IsPlaying ("idle"));
	}

	[Fact]
	public void SoldierPatrolsTheWayPointsAndGoesOnToTheSecond ()
	{
		PlayLevel (1);
		Transform soldier = Find ("Soldier").transform;
		Assert.Equal (new Vector3 (20, 0, 0), soldier.position);
		Assert.True (soldier.animation.IsPlaying ("Run"));
		Assert.Equal (0, soldier.localEulerAngles.y, 3);
		// At 3 along z after 1 s, the soldier reaches WayPoint1 at 2 s and turns to 90 (+x).
		// LookRotation takes atan2 of x over z, so -x wraps to 270: at 5.5 s it heads back toward
		// WayPoint1, and x below 25 shows it has left WayPoint2 at 26.
		Screens.Run (1);
		Assert.Equal (3, soldier.position.z, 3);
		Screens.Run (2);
		Assert.Equal (90, soldier.localEulerAngles.y, 3);
		Screens.Run (2.5f);
		Assert.Equal (270, soldier.localEulerAngles.y, 3);
		Assert.True (soldier.position.x < 25);
	}

	[Fact]
	public void PressingFSavesNumberedScreenshotsAcrossRuns ()
	{
		Screens.Levels ();
		// The key is held for one frame, then released, so the later press is a fresh key-down;
		// after the reload the count read back from PlayerPrefs gives Screenshot1.
		Input.keys.Add ("f");
		Host.Frame (0.1f);
		Input.keys.Clear ();
		Host.Frame (0.1f);
		Application.LoadLevel ("Levels");
		Screens.Levels ();
		Input.keys.Add ("f");
		Host.Frame (0.1f);
		// 5120x2880 is 1280x720 times a superSize of 4.
		Assert.Contains ("screenshot Screenshot0.png at 5120x2880", Host.shown);
		Assert.Contains ("screenshot Screenshot1.png at 5120x2880", Host.shown);
		Assert.True (File.Exists ("Screenshot1.png"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ScreenShots"));
	}

	[Fact]
	public void AdsShowOnRequestAndUnityAdsOnlyWhenReady ()
	{
		Screens.Levels ();
		Game_ ads = Find ("Game_").GetComponent<Game_> ();
		ads.ShowAdmobIntersttial ();
		ads.ShowStartAppInterstitial ();
		ads.ShowUnityAds ();
		// The last two lines are the AdMob and StartApp ones, so the first ShowUnityAds added
		// nothing while no ad was loaded.
		Assert.Equal (new[] { "AdMob interstitial shown", "StartApp interstitial shown" }, Host.shown.GetRange (Host.shown.Count - 2, 2));
		Advertisement.loaded = true;
		ads.ShowUnityAds ();
		Assert.Contains ("Unity Ads video shown", Host.shown);
	}

	[Fact]
	public void LockedLevelLoadsNothingEvenIfItsButtonIsTouched ()
	{
		Screens.LevelSelect ();
		Host.Frame (0.1f);
		Host.Tap (Find ("Level2"));
		Assert.DoesNotContain ("sound: click", Host.shown);
		// With the collider forced on, Tap reaches the button, yet the scene stays Test: the lock
		// holds even without the disabled collider.
		Find ("Level2").GetComponent<BoxCollider> ().enabled = true;
		Host.Tap (Find ("Level2"));
		Assert.Equal ("Test", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSixNeedsTwoBallsAndEachBallScoresOnce ()
	{
		PlayLevel (6);
		GameObject first = Find ("Football");
		GameObject second = new GameObject ("Football2");
		second.tag = "Football";
		second.AddComponent<BoxCollider> ();
		Goal (first);
		// The same ball scoring twice raises the count to 1, not 2.
		Goal (first);
		Assert.Equal ("1", Find ("GoalText").GetComponent<TextMesh> ().text);
		Assert.False (StaticVariables.GameSuccess);
		Goal (second);
		Assert.True (StaticVariables.GameSuccess);
	}

	[Fact]
	public void UnlockIsNeverLoweredNorPastTen ()
	{
		PlayerPrefs.SetInt ("UnlockedLevels", 5);
		PlayLevel (2);
		Goal (Find ("Football"));
		Host.Frame (0.1f);
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevels"));
		PlayerPrefs.SetInt ("UnlockedLevels", 10);
		// Empties the object list, so the next PlayLevel's Find calls reach the new screen rather
		// than the first one's objects.
		Application.LoadLevel ("Levels");
		PlayLevel (10);
		Goal (Find ("Football"));
		Host.Frame (0.1f);
		Assert.Equal (10, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void ClockStandsStillWhileAnyPanelIsOpen ()
	{
		MainScript main = PlayLevel (1);
		// Each panel is opened in turn, alone; two seconds with it open must leave the clock at
		// 02:00 and the buttons hidden.
		foreach (GameObject panel in new[] { main.PauseScreen, main.ObjSuccess, main.ObjFail }) {
			panel.SetActive (true);
			Screens.Run (2);
			Assert.Equal ("02:00", main.TimeText.text);
			Assert.False (main.Buttons.activeSelf);
			panel.SetActive (false);
		}
	}

	[Fact]
	public void JoystickIgnoresPressesOffItAndOtherFingersLifting ()
	{
		PlayLevel (1);
		Transform knob = Find ("Joystick").transform;
		// (640, 360) lies outside the knob's box, so ten frames of this press move nothing.
		Mouse (0.5f, 0.5f);
		Input.mouseDown = true;
		Screens.Run (1);
		Assert.Equal (0.15f, knob.position.x);
		Assert.Equal (new Vector3 (0, 0, 0), GameObject.FindWithTag ("Player").transform.position);

		Application.platform = RuntimePlatform.Android;
		// Finger 4 lifts far from the knob; finger 3, still down on it, must keep moving the knob.
		Input.touches = new[] {
			new Touch { fingerId = 3, position = new Vector3 (230, 108, 0) },
			new Touch { fingerId = 4, position = new Vector3 (900, 500, 0), phase = TouchPhase.Ended }
		};
		Host.Frame (0.1f);
		Assert.True (knob.position.x > 0.17f);
	}
}
