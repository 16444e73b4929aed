/*
 * Plays the game end to end through Game.Begin and Game.Command, then checks the screen's objects
 * and texts, the log, the saved ints and script fields. Open clears the saved ints, writes the
 * chosen progress and coins, restores timeScale 1, and points Console at this test's own log
 * before loading the level screen. Helpers wrap the commands, find active objects by name and
 * count lines in the log. Some tests call Open again midway, which reloads the scenes while the
 * log keeps growing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the example's scenes and typed commands, each test from a fresh start.
/// </summary>
public class GameTests
{
	readonly StringWriter log = new StringWriter ();

	void Open (int unlocked = 0, int coins = 0)
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		// The saved values are written before Begin, so the first scene's scripts start with them.
		PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, unlocked);
		PlayerPrefs.SetInt (GameEnums.TotalCoins, coins);
		Time.timeScale = 1;
		Game.Begin ();
	}
	static void Do (params string[] commands)
	{
		foreach (string command in commands) {
			Game.Command (command);
		}
	}
	/// <summary>
	/// "wait 4" runs 40 frames of 0.1 s; FreshStart shows the RccCamera on by then.
	/// </summary>
	static void Play (int level) => Do ("click Car1", "click Level" + level, "wait 4");
	static bool On (string name) => GameObject.Find (name);
	static string TextOf (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	static GameObject Truck => GameObject.Find ("PlayerCar");
	/// <summary>
	/// This reads GameManager.LevelTime for the level being played, which the tests treat as the
	/// time left.
	/// </summary>
	static float TimeLeft => GameManager.mee.LevelTime [LevelSelectionHandler.LevelToLoad - 1];
	static int Saved (string key) => PlayerPrefs.GetInt (key);
	/// <summary>
	/// Counts appearances over the whole log: a line that appears three times splits the text into
	/// four parts.
	/// </summary>
	int Logged (string line) => log.ToString ().Split (line).Length - 1;

	[Fact]
	public void LevelScreenOpensOnCarsAndShowsSavedProgress ()
	{
		Open (unlocked: 3, coins: 700);
		Assert.True (On ("CarSelectionPage"));
		Assert.False (On ("LevelSelectionPage"));
		// With 3 unlocked, Level4 is locked, so the tap is refused and the scene stays.
		Do ("click Car2", "click Level4");
		Assert.Equal (1, CarSelectionHandler.carIndex);
		Assert.False (On ("CarSelectionPage"));
		Assert.Equal ("LevelsSelection", SceneManager.GetActiveScene ().name);
		Assert.Equal ("700", TextOf ("TotalCoinsText"));
		for (int i = 1; i <= 15; i++) {
			// Icons 1 to 3 take taps; from 4 on, each shows its dummy icon and inapp button.
			Assert.Equal (i <= 3, GameObject.Find ("Level" + i).GetComponent<Image> ().raycastTarget);
			Assert.Equal (i > 3, On ("DummyLevelIcon" + i) && On ("inapp" + i));
		}
	}

	[Fact]
	public void FreshStartPlaysLevelOneWithCamerasGoodsAndTimer ()
	{
		Open ();
		Do ("click Car2", "click Level1");
		Assert.Equal (1, Logged ("Loading scene::Playarea"));
		Assert.True (On ("Theme1(Clone)") && On ("Level1(Clone)") && On ("Truck2") && On ("StartCamera"));
		// The waits add up to 1.5, 2.6, 2.8 and 4.0 seconds, so the goods appear between 2.6 s and
		// 2.8 s.
		Do ("wait 1.5");
		Assert.False (On ("StartCamera"));
		Assert.True (On ("SecondCamera"));
		Do ("wait 1.1");
		Assert.False (On ("Goods"));
		Do ("wait 0.2");
		Assert.True (On ("Goods"));
		Do ("wait 1.2");
		Assert.True (On ("RccCamera"));
		Assert.False (On ("SecondCamera"));
		Assert.Equal ("01:59", TextOf ("TimerText"));
	}

	[Fact]
	public void LockedLevelsAndUnlockButtonsAskBillingAndUnlockNothing ()
	{
		Open ();
		Do ("click Car1", "click inapp2", "click inapp15", "click UnlockAllLevelsBtn");
		// One request each from inapp2, inapp15 and UnlockAllLevelsBtn.
		Assert.Equal (3, Logged ("Billing: product 1 "));
		Do ("click Level1", "wait 4", "collide PlayerCar", "click UnlockResumesBtn", "click CloseBtn", "click LF_UnlockAllLevelsBtn", "trigger Finish", "click LC_UnlockAllLevelsBtn");
		Assert.Equal (1, Logged ("Billing: product 4 "));
		// The count runs over the whole log, so 4 includes the earlier three.
		Assert.Equal (4, Logged ("Billing: product 1 "));
		Assert.Equal (1, Logged ("Billing: product 2 "));
		Assert.Equal (0, Saved (GameEnums.UnlockAllresumes));
		// The billing stub never pays, so only finishing level 1 changed progress, raising it to
		// 2.
		Assert.Equal (2, Saved (GameEnums.LevelsUnlocked));
	}

	[Fact]
	public void TutorialStepsThroughOnceAndItsCloseButtonHidesIt ()
	{
		Open ();
		Play (1);
		Assert.True (On ("Step1"));
		Do ("click TutorialCloseBtn");
		Assert.False (On ("TutorialObj"));
		Do ("click PauseBtn", "click HomeBtn");
		// Closing did not save the tutorial as seen, so the second visit starts its steps again.
		Play (1);
		Do ("click TutorialNextBtn", "click TutorialNextBtn");
		Assert.True (On ("Step3"));
		Assert.False (On ("Step1"));
		Do ("click TutorialNextBtn");
		Assert.False (On ("TutorialObj"));
		Assert.Equal (1, Saved (GameEnums.Tutorial));
		Do ("click PauseBtn", "click HomeBtn");
		Play (1);
		Assert.False (On ("TutorialObj"));
	}

	[Fact]
	public void CrashVideoResumesAtCheckpointOrStartWithNewGoods ()
	{
		Open ();
		Play (1);
		Do ("trigger Checkpoint", "collide Goods");
		Assert.True (On ("WatchVideoPopup"));
		Assert.False (On ("Goods"));
		float left = TimeLeft;
		Do ("wait 1");
		// While the popup shows, the time left does not move.
		Assert.Equal (left, TimeLeft);
		Do ("click WatchVideoBtn");
		Assert.False (On ("WatchVideoPopup"));
		// The truck is back at the checkpoint, which is at (0, 0, 100).
		Assert.Equal (GameObject.Find ("Checkpoint").transform.position, Truck.transform.position);
		Do ("wait 1");
		Assert.True (On ("Goods"));
		Assert.True (TimeLeft < left);

		Do ("click PauseBtn", "click HomeBtn");
		Play (1);
		// No checkpoint is hit in this run, and moving the truck off the start shows the video
		// puts it back at StartPos.
		Truck.transform.position = new Vector3 (5, 0, 50);
		Do ("collide PlayerCar", "click WatchVideoBtn");
		Assert.Equal (GameObject.Find ("StartPos").transform.position, Truck.transform.position);
	}

	[Fact]
	public void TimeOutVideoGivesThirtySecondsAndBoughtResumesShowContinue ()
	{
		Open ();
		Play (1);
		// 121 s is past the level's 120 s.
		Do ("wait 121");
		Assert.True (On ("WatchVideoPopup"));
		Assert.True (Truck.GetComponent<Rigidbody> ().isKinematic);
		Do ("click WatchVideoBtn", "wait 1");
		Assert.False (On ("WatchVideoPopup"));
		Assert.False (Truck.GetComponent<Rigidbody> ().isKinematic);
		// The video gives 30 s, less the 1 s waited after it.
		Assert.InRange (TimeLeft, 28.9f, 29.1f);
		// Set by hand, since the billing stub never pays.
		PlayerPrefs.SetInt (GameEnums.UnlockAllresumes, 1);
		Do ("wait 30");
		Assert.False (On ("WatchVideoBtn") || On ("UnlockResumesBtn"));
		Do ("click ContinueBtn");
		Assert.Equal (30f, TimeLeft);
	}

	[Fact]
	public void FinishPaysScoreAndRewardAndTwoXPaysOnce ()
	{
		Open (coins: 100);
		Play (1);
		Do ("trigger Finish");
		Assert.True (On ("LevelCompletePopup") && On ("LC_UnlockAllLevelsBtn"));
		int score = int.Parse (TextOf ("LevelsScoreText"));
		Assert.Contains (score, GameManager.mee.ScoreArray);
		// E.g. a score of 500 saves 100 + 500 + 3000 = 3600; after the double, 100 + 3 × 3500 =
		// 10600.
		Assert.Equal (100 + score + 3000, Saved (GameEnums.TotalCoins));
		Do ("click twoXbutton", "click twoXbutton");
		Assert.Equal (100 + 3 * (score + 3000), Saved (GameEnums.TotalCoins));
		Assert.False (On ("twoXbutton"));
	}

	[Fact]
	public void OnlyFinishingTheHighestUnlockedLevelUnlocksOneMore ()
	{
		Open (unlocked: 3);
		Do ("click Car1", "click Level2", "trigger Finish");
		Assert.Equal (3, Saved (GameEnums.LevelsUnlocked));
		Do ("click NextBtn", "click Car1", "click Level3", "trigger Finish");
		Assert.Equal (4, Saved (GameEnums.LevelsUnlocked));
		// Open resets the saved values and reloads the level screen.
		Open (unlocked: 15);
		Do ("click Car1", "click Level15", "trigger Finish");
		Assert.Equal (16, Saved (GameEnums.LevelsUnlocked));
		Assert.False (On ("LC_UnlockAllLevelsBtn"));
	}

	[Fact]
	public void PauseStopsTimeASecondLaterAndFailPopupsShowCoins ()
	{
		Open (unlocked: 16, coins: 250);
		Play (1);
		Do ("click PauseBtn", "wait 0.5");
		Assert.True (On ("PausePopup"));
		Assert.Equal (1f, Time.timeScale);
		// The pause sets timeScale to 0 somewhere between 0.5 s and 1.1 s after the tap.
		Do ("wait 0.6");
		Assert.Equal (0f, Time.timeScale);
		float left = TimeLeft;
		Do ("click ResumeBtn", "wait 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (TimeLeft < left);
		// A resume before that second passes keeps time running.
		Do ("click PauseBtn", "click ResumeBtn", "wait 1.1");
		Assert.Equal (1f, Time.timeScale);
		Do ("click PauseBtn", "click RetryBtn_Pause");
		Assert.True (On ("LevelFailPopup"));
		Assert.Equal ("250", TextOf ("LF_TotalScoreText"));
		Assert.False (On ("LF_UnlockAllLevelsBtn"));
		Do ("click RetryBtn");
		Play (1);
		Do ("collide PlayerCar", "click CloseBtn");
		Assert.True (On ("LevelFailPopup"));
		Assert.Equal ("250", TextOf ("LF_TotalScoreText"));
		Assert.False (On ("LF_UnlockAllLevelsBtn"));
	}

	[Fact]
	public void LevelFailUnlockAllOfferShowsBelowFifteenOnly ()
	{
		foreach (int unlocked in new[] { 14, 15 }) {
			Open (unlocked);
			Do ("click Car1", "click Level1", "collide PlayerCar", "click CloseBtn");
			Assert.Equal (unlocked < 15, On ("LF_UnlockAllLevelsBtn"));
		}
	}

	[Fact]
	public void NextRetryAndHomeGoThroughLoadingBackToLevelScreen ()
	{
		Open ();
		foreach (string way in new[] { "trigger Finish,click NextBtn", "collide PlayerCar,click CloseBtn,click RetryBtn", "click PauseBtn,click HomeBtn" }) {
			Play (1);
			Do (way.Split (','));
			Assert.Equal ("LevelsSelection", SceneManager.GetActiveScene ().name);
		}
		// Each of the three ways passes through the LoadingScene once.
		Assert.Equal (3, Logged ("Loading scene::LevelsSelection"));
	}

	[Fact]
	public void CameraButtonSwitchesToDriverCamWithCockpitAndBack ()
	{
		Open ();
		Play (1);
		Do ("click CameraBtn");
		Assert.Equal ("DriverCam", RCC_Camera.mee.Target.tag);
		Assert.True (On ("Cockpit"));
		Do ("click CameraBtn");
		Assert.Equal ("PlayerCar", RCC_Camera.mee.Target.tag);
		Assert.False (On ("Cockpit"));
	}

	[Fact]
	public void TestingPathSpawnsTheNumberedThemeLevelTruckAndGoods ()
	{
		Open ();
		LevelSelectionHandler.LevelToLoad = 1;
		SceneManager.LoadScene ("Playarea");
		// One frame loads Playarea and wakes its scripts. Their Start runs only in the next frame,
		// after the testing fields below are set.
		Engine.RunFrames (1, 0f);
		GameManager.mee.isTesting = true;
		GameManager.mee.ThemeNumber = 2;
		GameManager.mee.LevelNum = 3;
		GameManager.mee.CarNum = 2;
		GameManager.mee.GoodsNum = 4;
		Engine.RunFrames (1, 0f);
		Assert.True (On ("Theme2(Clone)") && On ("Level3(Clone)") && On ("Truck2") && On ("Goods"));
	}

	[Fact]
	public void WeatherFollowsTheLevel ()
	{
		foreach (int level in new[] { 1, 2, 3, 4 }) {
			Open (unlocked: 4);
			Do ("click Car1", "click Level" + level);
			// Level 2 brings rain with the light at 0, level 3 fog and level 4 snow; level 1 has
			// none.
			Assert.Equal (level == 2, On ("rain"));
			Assert.Equal (level == 2 ? 0f : 1f, GameManager.mee.light.GetComponent<Light> ().intensity);
			Assert.Equal (level == 4, On ("snow"));
			Assert.Equal (level == 3, RenderSettings.fog);
		}
	}
}
