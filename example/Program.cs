// The engine's part for the game's scripts: lays out the scenes in code (art is blank objects), runs the frames
// through the Unity stand-in, and turns typed commands into the player's taps, drives and crashes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and plays the player's part. Main, or a test, calls Begin once, then
/// Command for each typed line, and Screen renders what is active. The taps table links each button
/// object to the script call its tap makes.
/// </summary>
public static class Game
{
	/// <summary>What a tap on each button calls, as its On Click would: a method of the target's scripts, with its argument.</summary>
	static readonly Dictionary<GameObject, (GameObject target, string method, object arg)> taps = new Dictionary<GameObject, (GameObject, string, object)> ();

	static void Main ()
	{
		Begin ();
		Console.Write (Screen ());
		// ReadLine gives null when input ends, which ends the loop; every line, even an unknown
		// one, is followed by a fresh screen.
		for (string line; (line = Console.ReadLine ()) != null;) {
			Command (line);
			Console.Write (Screen ());
		}
	}

	/// <summary>Registers the scenes and opens the first one.</summary>
	public static void Begin ()
	{
		// The builders run only when Engine loads a scene by that name. The LoadingScene needs
		// just one object, whose Start passes control to the scene named in
		// GameEnums._SceneToLoad.
		Engine.AddScene ("LevelsSelection", LevelsSelection);
		Engine.AddScene ("LoadingScene", () => Make ("LoadingSceneHandler", null).AddComponent<LoadingSceneHandler> ());
		Engine.AddScene ("Playarea", Playarea);
		// LoadScene only marks the scene as pending, so nothing exists until Settle runs a frame.
		SceneManager.LoadScene ("LevelsSelection");
		Settle ();
	}

	/// <summary>The frames that finish what a command started: a scene load, a new scene's Start.</summary>
	static void Settle ()
	{
		// Four zero-second frames finish a chain without moving the clock. For a level tap: frame
		// 1 loads and wakes LoadingScene; frame 2 runs its Start, which asks for Playarea, loaded
		// at that frame's end; frame 3 runs Playarea's Starts; frame 4 runs its first Updates. No
		// timed Invoke can come due here.
		Engine.RunFrames (4, 0f);
	}

	public static void Command (string line)
	{
		// Splitting into at most two parts keeps the rest of the line as one argument: "wait 1.5"
		// gives "wait" and "1.5", while a bare "click" gives "", which Tap reports as not a
		// button.
		string[] words = line.Trim ().Split (' ', 2);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		if (words [0] == "click") {
			Tap (arg);
		} else if (words [0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			// Time passes in frames of 0.1 s: "wait 1.5" runs 15 frames, and "wait 0.04" rounds to
			// 0 frames. The invariant culture makes "1.5" parse on any locale; text that doesn't
			// parse falls through to the unknown-command message.
			Engine.RunFrames ((int)Math.Round (seconds * 10), 0.1f);
		} else if (words [0] == "trigger") {
			// The receiver is found by the name PlayerCar, the other object by its tag, and the
			// argument is that object's Collider, which is null if it has none.
			Hit (GameObject.Find ("PlayerCar"), "OnTriggerEnter", arg, o => o.GetComponent<Collider> ());
		} else if (words [0] == "collide") {
			// The active object named Hazard takes the crash, so "collide PlayerCar" hands the
			// Hazard's scripts a Collision whose gameObject is the truck.
			Hit (GameObject.Find ("Hazard"), "OnCollisionEnter", arg, o => new Collision { gameObject = o });
		} else {
			Console.WriteLine ("Unknown command: " + line + " (click <Name>, wait <seconds>, trigger <tag>, collide <tag>)");
			// Returning here skips Settle, so an unknown line runs no frames.
			return;
		}
		// Frames run after any known command, even one that only printed a message.
		Settle ();
	}

	static void Tap (string name)
	{
		// Find sees only objects active in the hierarchy, so a button inside a hidden popup counts
		// as not on screen.
		GameObject button = GameObject.Find (name);
		Transform canvas = button ? button.transform : null;
		// Walking up to an ancestor named Canvas turns away objects outside the UI, even ones that
		// have an entry in taps.
		while (canvas != null && canvas.gameObject.name != "Canvas") {
			canvas = canvas.parent;
		}
		// The canvas test comes first, so a name that finds nothing never reaches ContainsKey with
		// a null key, which Dictionary would reject.
		if (canvas == null || !taps.ContainsKey (button)) {
			Console.WriteLine (name + " is not a button on screen");
		} else if (button.GetComponent<Image> () is Image image && !image.raycastTarget) {
			Console.WriteLine (name + " is locked");
		} else {
			// SendMessage runs the method on each script of the target, passing the stored
			// argument.
			taps [button].target.SendMessage (taps [button].method, taps [button].arg);
		}
	}

	static void Hit (GameObject receiver, string message, string tag, Func<GameObject, object> with)
	{
		GameObject other = GameObject.FindGameObjectWithTag (tag);
		// Both objects must be found active; otherwise nothing is sent and the frames still run.
		if (receiver && other) {
			receiver.SendMessage (message, with (other));
		} else {
			Console.WriteLine ("Nothing on screen for " + message + " with " + tag);
		}
	}

	/// <summary>The scene's name, then its active objects, the world first and the Canvas last.</summary>
	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ("== " + SceneManager.GetActiveScene ().name + "\n");
		// OrderBy on a bool puts false first and is stable, so roots keep the order they were made
		// in, with the Canvas moved last.
		foreach (GameObject o in SceneManager.GetActiveScene ().GetRootGameObjects ().OrderBy (o => o.name == "Canvas")) {
			Show (screen, o, "");
		}
		return screen.ToString ();
	}

	static void Show (StringBuilder screen, GameObject o, string indent)
	{
		// Stopping here also skips the children, so only objects active in the hierarchy are
		// listed, as Find sees them.
		if (!o.activeSelf) {
			return;
		}
		screen.Append (indent + o.name);
		if (o.GetComponent<Text> () is Text text) {
			screen.Append (": " + text.text);
		}
		if (o.GetComponent<Image> () is Image image && !image.raycastTarget) {
			screen.Append (" (locked)");
		}
		screen.AppendLine ();
		foreach (Transform child in o.transform) {
			Show (screen, child.gameObject, indent + "  ");
		}
	}

	/// <summary>
	/// The new object joins Engine's current scene. During a build, SetActive and AddComponent wake
	/// nothing, since Engine.Wake returns early while loading, so builders can fill script fields
	/// before Awake runs.
	/// </summary>
	static GameObject Make (string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	static GameObject Label (string name, GameObject parent)
	{
		GameObject o = Make (name, parent);
		o.AddComponent<Text> ();
		return o;
	}

	/// <summary>
	/// A button gets no Image here, so it can't show as locked unless one is added, as it is for
	/// the level icons.
	/// </summary>
	static GameObject Button (string name, GameObject parent, GameObject target, string method, object arg)
	{
		GameObject o = Make (name, parent);
		taps [o] = (target, method, arg);
		return o;
	}

	/// <summary>The items of an array field, numbered from 1.</summary>
	static GameObject[] Many (int count, Func<int, GameObject> make) => Enumerable.Range (1, count).Select (make).ToArray ();

	static void LevelsSelection ()
	{
		GameObject scripts = Make ("LevelSelectionHandler", null);
		scripts.AddComponent<GameConfigs2018> ();
		scripts.AddComponent<Zenritro_IABManager> ();
		// Fields are filled after the scripts are added. That order holds because Awake waits
		// until the whole scene is built.
		LevelSelectionHandler handler = scripts.AddComponent<LevelSelectionHandler> ();
		GameObject canvas = Make ("Canvas", null);
		handler.TotalCoinsText = Label ("TotalCoinsText", canvas);
		handler.CarSelectionPage = Make ("CarSelectionPage", canvas);
		handler.CarSelectionPage.AddComponent<CarSelectionHandler> ();
		Many (2, i => Button ("Car" + i, handler.CarSelectionPage, handler.CarSelectionPage, "SelectCar", i - 1));
		handler.LevelSelectionPage = Make ("LevelSelectionPage", canvas);
		// Each of these calls OnButtonClick on the scripts object with its own name, so one method
		// tells them apart.
		foreach (string name in new[] { "BackBtn", "UnlockAllLevelsBtn", "MoreGamesBtn", "GetCoinsBtn", "FreeGiftBtn", "StoreBtn" }) {
			Button (name, handler.LevelSelectionPage, scripts, "OnButtonClick", name);
		}
		handler.AllLevels = Make ("AllLevels", handler.LevelSelectionPage).AddComponent<Scrollbar> ();
		handler.levelsContent = Make ("levelsContent", handler.LevelSelectionPage);
		// Level i taps LevelIconClicked with i counted from 1, and the Image added below is what
		// lets an icon be locked.
		handler.Levels = Many (15, i => Button ("Level" + i, handler.levelsContent, scripts, "LevelIconClicked", i));
		foreach (GameObject icon in handler.Levels) {
			icon.AddComponent<Image> ();
		}
		// DummyLevelIcon i and inapp i sit under Level i, so they are listed in its tree and hide
		// with it.
		handler.DummyLevelICons = Many (15, i => Make ("DummyLevelIcon" + i, handler.Levels [i - 1]));
		handler.inapp = Many (15, i => Button ("inapp" + i, handler.Levels [i - 1], scripts, "inappclick", i));
		handler.StorePage = Make ("StorePage", canvas, active: false);
		handler.unlockAllLevelpopUp = Make ("unlockAllLevelpopUp", canvas);
	}

	static void Playarea ()
	{
		GameObject scripts = Make ("GameManager", null);
		scripts.AddComponent<GameConfigs2018> ();
		scripts.AddComponent<Zenritro_IABManager> ();
		GameManager game = scripts.AddComponent<GameManager> ();
		// These buttons all call GameManager.ButtonClickEvents with their own name as the
		// argument.
		GameObject Btn (string name, GameObject parent) => Button (name, parent, scripts, "ButtonClickEvents", name);

		// The Prefabs root is inactive, so its children are never found, woken or updated. Only
		// the copies made by Instantiate come to life, since they get no parent and keep their own
		// active flag.
		GameObject prefabs = Make ("Prefabs", null, active: false);
		game.playerCars = Many (2, i => {
			GameObject car = Make ("playerCar" + i, prefabs, "PlayerCar");
			car.AddComponent<Rigidbody> ();
			car.AddComponent<RCC_CarControllerV3> ();
			Make ("Truck" + i, car);
			Make ("Lights", car);
			Make ("DriverCam", car, "DriverCam");
			return car;
		});
		game.Themes = Many (3, i => Make ("Theme" + i, prefabs));
		game.Levels = Many (15, i => {
			GameObject level = Make ("Level" + i, prefabs);
			// Each marker is named after its tag, e.g. an object named StartPos tagged StartPos.
			foreach (string tag in new[] { "StartPos", "GoodsSpawnPoint", "StartCamera", "SecondCamera" }) {
				Make (tag, level, tag);
			}
			GameObject checkpoint = Make ("Checkpoint", level, "Checkpoint");
			checkpoint.AddComponent<Collider> ();
			// The other markers stay at the origin, so a truck moved to the checkpoint ends at (0,
			// 0, 100), not at StartPos's (0, 0, 0).
			checkpoint.transform.position = new Vector3 (0, 0, 100);
			Make ("Finish", level, "Finish").AddComponent<Collider> ();
			GameObject hazard = Make ("Hazard", level);
			hazard.AddComponent<Collider> ();
			// This script is what the collide command reaches, through the object named Hazard.
			hazard.AddComponent<LevelFailScript> ();
			return level;
		});
		game.GoodsObj = Many (15, i => Make ("Goods" + i, prefabs, "Goods"));
		game.ScoreArray = new[] { 500, 1000, 1500 };
		// Each of the 15 levels gets 120 seconds.
		game.LevelTime = Enumerable.Repeat (120f, 15).ToArray ();
		game.RccCamera = Make ("RccCamera", null, active: false);
		game.RccCamera.AddComponent<RCC_Camera> ();
		game.rain = Make ("rain", null);
		game.snow = Make ("snow", null);
		game.light = Make ("light", null);
		game.light.AddComponent<Light> ();
		game.Cockpit = Make ("Cockpit", null, active: false);

		GameObject canvas = Make ("Canvas", null);
		game.TimerText = Label ("TimerText", canvas);
		Btn ("PauseBtn", canvas);
		// Call passes no argument to a method without parameters, so the null here is then
		// dropped.
		Button ("CameraBtn", canvas, scripts, "CameraButtonClicked", null);
		game.TutorialObj = Make ("TutorialObj", canvas);
		game.TutorialObj.AddComponent<TutorialScript> ().Steps = Many (3, i => Make ("Step" + i, game.TutorialObj, active: false));
		Button ("TutorialNextBtn", game.TutorialObj, game.TutorialObj, "ChangeTutorial", null);
		Button ("TutorialCloseBtn", game.TutorialObj, scripts, "CloseTutorial", null);

		game.WatchVideoPopup = Make ("WatchVideoPopup", canvas, active: false);
		game.WatchVideoBtn = Btn ("WatchVideoBtn", game.WatchVideoPopup);
		game.UnlockResumesAlwaysBTn = Btn ("UnlockResumesBtn", game.WatchVideoPopup);
		game.ContinueBtn = Btn ("ContinueBtn", game.WatchVideoPopup);
		// ContinueBtn is switched off inside the still-hidden popup, so showing the popup alone
		// leaves it hidden.
		game.ContinueBtn.SetActive (false);
		Btn ("CloseBtn", game.WatchVideoPopup);

		game.LevelCompletePopup = Make ("LevelCompletePopup", canvas, active: false);
		game.LevelsScoreText = Label ("LevelsScoreText", game.LevelCompletePopup);
		game.LC_LevelRewardsText = Label ("LC_LevelRewardsText", game.LevelCompletePopup);
		game.LC_CoinsText = Label ("LC_CoinsText", game.LevelCompletePopup);
		game.LC_TotalScoreText = Label ("LC_TotalScoreText", game.LevelCompletePopup);
		game.twoXbutton = Button ("twoXbutton", game.LevelCompletePopup, scripts, "doubleMyLevelScore", null);
		Btn ("NextBtn", game.LevelCompletePopup);
		game.LC_UnlockAllLevels = Btn ("LC_UnlockAllLevelsBtn", game.LevelCompletePopup);

		game.LevelFailPopup = Make ("LevelFailPopup", canvas, active: false);
		game.LF_TotalScoreText = Label ("LF_TotalScoreText", game.LevelFailPopup);
		Btn ("RetryBtn", game.LevelFailPopup);
		Btn ("HomeBtn", game.LevelFailPopup);
		game.LF_UnlockAllevels = Btn ("LF_UnlockAllLevelsBtn", game.LevelFailPopup);

		game.PausePopup = Make ("PausePopup", canvas, active: false);
		game.Pause_TotalScoreText = Label ("Pause_TotalScoreText", game.PausePopup);
		Btn ("ResumeBtn", game.PausePopup);
		Btn ("RetryBtn_Pause", game.PausePopup);
		// Both HomeBtn objects send ButtonClickEvents("HomeBtn") to the same scripts. Whichever
		// one Find returns first among the active ones, the tap has the same effect.
		Btn ("HomeBtn", game.PausePopup);
	}
}
