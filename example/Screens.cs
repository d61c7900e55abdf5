/*
 * Builds the level-select and game screens with the objects, names, tags, parents and fields that
 * the scripts look up. Each GameObject joins Host.objects as it is made, and AddComponent sends
 * Awake at once, before the fields below are set; Start runs only at the next Host.Frame, when
 * every field is wired. Callers load a scene first: GameObject.Find returns the first active
 * match, so objects left from an earlier screen would shadow the new ones.
 */
using UnityEngine;

/// <summary>
/// Builds each screen's objects as its scene would hold them, with the real scripts and the names,
/// tags, parents, components and inspector fields that those scripts look up. The example and the
/// tests both build their screens here.
/// </summary>
public static class Screens
{
	// Runs frames of 0.1 s, as the engine would.
	public static void Run (float seconds)
	{
		// Fractions of a frame round up: 0.05 s gives i < 0.5, one frame; 1.5 s gives 15 frames.
		for (int i = 0; i < seconds * 10; i++)
			Host.Frame (0.1f);
	}

	public static void LevelSelect ()
	{
		GameObject bright = Make ("BrightButtons"), dark = Make ("DarkButtons");
		LevelClickListeners listeners = Make ("LevelSelect").AddComponent<LevelClickListeners> ();
		for (int n = 1; n <= StaticVariables.MaxLevels; n++) {
			// Sets the public fields Level1, Level2 and so on by name; GetField returns null for a
			// missing field, and SetValue on that null throws.
			typeof (LevelClickListeners).GetField ("Level" + n).SetValue (listeners, Button ("Level" + n, bright));
			// Each Dark n is added to DarkButtons in order, so GetChild(n - 1) is level n's cover.
			Make ("Dark" + n, dark);
		}
		listeners.Back = Button ("Back", null);
		HudCamera ();
	}

	public static void Levels ()
	{
		HudCamera ();
		MainScript main = Make ("MainScript").AddComponent<MainScript> ();
		main.Objectives = new GameObject[StaticVariables.MaxLevels];
		for (int i = 0; i < StaticVariables.MaxLevels; i++)
			main.Objectives [i] = Make ("Objective" + (i + 1));
		main.Buttons = Make ("Buttons");
		// Inactive objects can't be found by name, so the scripts reach these panels only through
		// these fields.
		main.PauseScreen = Make ("PausePanel", null, "Untagged", false);
		main.ObjSuccess = Make ("SuccessPanel", null, "Untagged", false);
		main.ObjFail = Make ("FailPanel", null, "Untagged", false);
		main.Objective = Make ("ObjectivePanel");
		main.FootBallBar = Make ("FootBallBar", null, "Untagged", false);
		main.TimeText = Text ("TimeText", null);
		main.ObjText = Text ("ObjText", main.Objective);
		main.ObjText2 = Text ("ObjText2", main.Objective);

		ClickListeners click = Make ("ClickListeners").AddComponent<ClickListeners> ();
		click.Controls = Make ("Controls");
		click.Pause = Button ("Pause", null);
		click.PauseObj = main.PauseScreen;
		click.Football = Make ("Football", null, "Football");
		click.Football.transform.position = new Vector3 (0, 0, 5);
		click.Football.AddComponent<BoxCollider> ();
		// All three dinosaurs carry the Player tag; FindWithTag returns the first active one, so
		// the dinosaur left active after Start is the one the camera follows.
		click.Dinos = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			click.Dinos [i] = Make ("Dino" + (i + 1), null, "Player");
			click.Dinos [i].AddComponent<CharacterController> ();
			click.Dinos [i].AddComponent<Animation> ();
		}
		click.Position = Make ("Position").transform;
		click.Position.position = new Vector3 (-30, 0, -40);
		click.Position.rotation = Quaternion.Euler (0, 90, 0);
		click.FootballPos = Make ("FootballPos").transform;
		click.FootballPos.position = new Vector3 (-25, 0, -40);

		GameObject camera = Make ("Main Camera");
		camera.AddComponent<SmoothFollowOld> ();
		GameObject joystick = Make ("Joystick", click.Controls);
		// In screen fractions: at 1280x720 the centre is (192, 108) pixels, and the pixelInset
		// makes a 100-pixel square around it for HitTest.
		joystick.transform.position = new Vector3 (0.15f, 0.15f, 0);
		joystick.AddComponent<GUITexture> ().pixelInset = new Rect (-50, -50, 100, 100);
		joystick.AddComponent<PlayerJoyStickMouse> ().MainCamera = camera.transform;

		Make ("Goal").AddComponent<GoalScript> ().Footballtext = Text ("GoalText", main.FootBallBar);
		GameObject soldier = Make ("Soldier");
		soldier.AddComponent<Animation> ();
		SoldierMovement patrol = soldier.AddComponent<SoldierMovement> ();
		patrol.WayPoints = new Transform[3];
		for (int i = 0; i < 3; i++)
			patrol.WayPoints [i] = Make ("WayPoint" + i).transform;
		// WayPoint0 to WayPoint1 runs 6 units along z, and WayPoint1 to WayPoint2 runs 6 along x.
		patrol.WayPoints [0].position = new Vector3 (20, 0, 0);
		patrol.WayPoints [1].position = new Vector3 (20, 0, 6);
		patrol.WayPoints [2].position = new Vector3 (26, 0, 6);
		Make ("Game_").AddComponent<Game_> ();
		Make ("ScreenShots").AddComponent<ScreenShotsScript> ();
	}

	private static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.SetActive (active);
		// The parent setter also appends to the parent's child list, which sets the GetChild
		// order.
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	private static GameObject Button (string name, GameObject parent)
	{
		GameObject button = Make (name, parent);
		button.AddComponent<DialogButton> ();
		button.AddComponent<BoxCollider> ();
		return button;
	}

	private static TextMesh Text (string name, GameObject parent)
	{
		return Make (name, parent).AddComponent<TextMesh> ();
	}

	// The scene's background music and a clip list; art and sound that the scripts don't name are
	// blank placeholders.
	private static void HudCamera ()
	{
		GameObject hud = Make ("HudCamera");
		hud.AddComponent<AudioSource> ();
		AudioScript audio = hud.AddComponent<AudioScript> ();
		audio.ButtonClick = new AudioClip { name = "click" };
		// Named after the loaded scene, so after loading "Test" the tests hear "Test music".
		audio.BackgroundMusic = new AudioClip { name = Application.loadedLevelName + " music" };
		// Clip 0 is the whistle at the end of a round, 6 and 7 the steps; the blank names fill
		// indices 1 to 5.
		string[] names = { "whistle", "", "", "", "", "", "walking steps", "running steps" };
		audio.Clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++)
			audio.Clips [i] = new AudioClip { name = names [i] };
	}
}
