/*
 * Runs one play session: it builds the level chosen in LevelSelectionHandler.LevelToLoad, counts
 * down a per-level timer, and handles completion, failure and the rewarded-video continue. Start
 * spawns the theme, level, car and goods, then staged Invoke calls switch from the intro cameras
 * to the driving camera and set StartTimer, which lets Update tick StartLevelTime each frame. The
 * failure paths (timer at zero here, collisions in LevelFailScript) share lvlLc and
 * WatchVideoPopup, and a continue goes through ButtonClickEvents into WatchVideoSuccessEvent.
 * Coins and unlocked-level counts live in PlayerPrefs under the keys held by GameEnums.
 */
#pragma warning disable 0618
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
/// <summary>
/// Holds the PlayerPrefs key strings shared by the scenes; they are static so any script can read
/// them without an instance.
/// </summary>
public class GameEnums : MonoBehaviour
{
	public static string TotalCoins = "TotalCoins";
	public static string LevelsUnlocked = "UnlockedLevels";
	public static string vehicleBought = "CarsUnlocked";
	public static string UnlockAllresumes = "UnlockAllResumes";
    public static string UnlockAllLevelsPopup = "UnlockAllLevelspopup";
	public static string UnlockAllCarsPopup = "UnlockAllCarsPopup";
	public static string Sound = "Sound";
	public static string unlockTextures1 = "UnlockTexture1";
	public static string unlockTextures2= "UnlockTexture2";
	public static string unlockTextures3 = "UnlockTexture3";
	public static string unlockTextures4 = "UnlockTexture4";
	public static string unlockTextures5 = "UnlockTexture5";
	/// <summary>
	/// Unlike the other fields, this one is overwritten at runtime with a scene name such as
	/// "Playarea" or "LevelsSelection" whenever LoadingScene is requested.
	/// </summary>
	public static string _SceneToLoad = "SceneToLoad";
	public static string Tutorial = "Tutorial";
	public static string ShareToUnlock = "ShareToUnlock";
}
public class GameManager:MonoBehaviour  
	
{

	/// <summary>
	/// Assigned in Awake; LevelFailScript and the other scripts reach this manager through it, and
	/// if two instances exist the last Awake wins.
	/// </summary>
	public static GameManager mee;
	public GameObject twoXbutton;

	public GameObject[] playerCars;
	public GameObject[] Themes;
	public GameObject[] Levels;
	[HideInInspector]
	public GameObject CarSpawnPoint;
	[HideInInspector]
	public GameObject GoodsSpawnPoint;
	public GameObject[] GoodsObj;
	/// <summary>
	/// When true, Start builds the scene from ThemeNumber, LevelNum, CarNum and GoodsNum instead of
	/// the level-selection statics; all four are 1-based, so a value of 1 picks element 0.
	/// </summary>
	[Header("For Texture of Player Car")]
	public bool isTesting;
	public int ThemeNumber;
	public int LevelNum;
	public int CarNum;
	public int GoodsNum;
	[Header("UI Popups")]
	public GameObject WatchVideoPopup;
	public GameObject LevelCompletePopup;
	public GameObject LevelFailPopup;
	public GameObject PausePopup;
	public GameObject LevelsScoreText;
	public GameObject LevelRewardText;
	public GameObject TotalCoinsText;
	/// <summary>
	/// AssignScore draws one entry at random as the level score, so this array needs at least one
	/// element.
	/// </summary>
	public int[] ScoreArray;

	public GameObject Pause_TotalScoreText;

	public GameObject LC_TotalScoreText;
	public GameObject LC_LevelRewardsText;
	public GameObject LC_CoinsText;
	public GameObject RccCamera;
	GameObject StartCamera;
	GameObject SecondCamera;
	public GameObject LC_UnlockAllLevels;

	public GameObject LF_TotalScoreText;
	public GameObject LF_UnlockAllevels;

	public GameObject TutorialObj;
	public GameObject WatchVideoBtn;
	public GameObject UnlockResumesAlwaysBTn;
	public GameObject ContinueBtn;
	/// <summary>
	/// Gates the countdown in Update; EnableRealCamera or StartTime sets it and StopTime clears it.
	/// </summary>
	bool StartTimer;
	public GameObject rain;
	public GameObject light;
	public GameObject snow;

	public GameObject TrucksLights;
	public Skybox[] sb;



	/// <summary>
	/// Limits the pre-level-complete double-score offer in LoadLevelComplete to a single call per
	/// scene.
	/// </summary>
	bool scoreStop;

	public int RandomScore;
	public int GeneratedScore;
	int RewardScore;
	int CoinsEarned;
	/// <summary>
	/// Seconds left, indexed by LevelToLoad - 1; the countdown decrements the element in place, and
	/// a continue after a timeout sets it back to 30.
	/// </summary>
	public float[] LevelTime;
	public GameObject TimerText;

	public bool timerEnd;
	/// <summary>
	/// True once the run has ended by completion, timeout or crash; it stops the countdown and
	/// keeps LevelFailScript from reacting again, and ContinueBtn clears it.
	/// </summary>
	public bool lvlLc;
	int CamCount;
	public GameObject Cockpit;

	void Awake()
	{
		mee = this;
	}
	void Start ()
	{
		Time.timeScale = 1f;
		rain.SetActive (false);
		snow.SetActive (false);
		lvlLc = false;

		// On the test path the intro cameras are looked up at once, and the driving camera comes
		// on after 3.5 s without the second-camera stage.
		if(isTesting)
		{
			Instantiate(Themes[ThemeNumber-1], Vector3.zero, Quaternion.identity);
			Instantiate(Levels[LevelNum-1] , Vector3.zero, Quaternion.identity);
			CarSpawnPoint = GameObject.FindGameObjectWithTag("StartPos");
			StartCamera = GameObject.FindGameObjectWithTag ("StartCamera");
			SecondCamera = GameObject.FindGameObjectWithTag ("SecondCamera");
			GameObject CarInstance = Instantiate (playerCars [CarNum - 1], CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation);
			CarInstance.name = "PlayerCar";
			GoodsSpawnPoint = GameObject.FindGameObjectWithTag ("GoodsSpawnPoint");
			GameObject GoodsInstance = Instantiate (GoodsObj [GoodsNum - 1], GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation);
			GoodsInstance.name = "Goods";
			Invoke ("EnableRealCamera", 3.5f);
			StartTimer = true;
		}
		else
		{
			// The tag lookups below run after the level is spawned, so tagged objects placed
			// inside the level prefab can be found.
			SpawnTheme ();
			SpawnLevels ();
			CarSpawnPoint = GameObject.FindGameObjectWithTag ("StartPos");
			// Camera sequence: at 1 s EnableOtherCamera swaps StartCamera for SecondCamera, and 2
			// s later EnableRealCamera turns on RccCamera and starts the timer, so the countdown
			// begins about 3 s after Start. StartCamera is assigned below, before the first call
			// fires.
			Invoke ("EnableOtherCamera", 1f);
			SpawnPlayerCar ();

			GoodsSpawnPoint = GameObject.FindGameObjectWithTag ("GoodsSpawnPoint");
			StartCamera = GameObject.FindGameObjectWithTag ("StartCamera");

			Debug.Log ("GooodsSpawnPoint Position::" + GoodsSpawnPoint.transform.position);
			Invoke ("SpawnGoods", 2.7f);
		}
		Pause_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();

		// A stored 1 means the tutorial is done; any other value, including a missing key read as
		// 0, shows it.
		if (PlayerPrefs.GetInt (GameEnums.Tutorial) == 1) {
			TutorialObj.SetActive (false);
		} 
		else 

		{
			TutorialObj.SetActive (true);
			TutorialScript.mee.ChangeTutorial ();
		}




		// The truck lights object is found by name and switched off, and every weather branch
		// below leaves it off.
		TrucksLights = GameObject.Find("Lights");
		TrucksLights.SetActive (false);
		// Weather depends on the level number: 2 and 5 get rain with the light intensity set to 0;
		// 4, 7 and 12 get snow; 3 and 8 get fog, with the fog and the light tinted the same
		// colour; all other levels stay clear.
		if (LevelSelectionHandler.LevelToLoad == 2 || LevelSelectionHandler.LevelToLoad == 5) {
			rain.SetActive (true);
			TrucksLights.SetActive (false);
			light.GetComponent<Light> ().intensity = 0;
		} else if (LevelSelectionHandler.LevelToLoad == 4 || LevelSelectionHandler.LevelToLoad == 7 || LevelSelectionHandler.LevelToLoad == 12) {
			snow.SetActive (true);
			TrucksLights.SetActive (false);

		} else if (LevelSelectionHandler.LevelToLoad == 3 || LevelSelectionHandler.LevelToLoad == 8) {
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color32 (203, 161, 54, 225);
			light.GetComponent<Light> ().color = new Color32 (203, 161, 54, 225);
		} else 
		{
			print ("normal levels................");
			TrucksLights.SetActive (false);
		}
		scoreStop = false;
		if (GameConfigs2018.mee) {
			GameConfigs2018.mee.showRotationAds (LevelSelectionHandler.LevelToLoad, AdsPageType.ingame, false);
		}
	}
	public void CloseTutorial( )
	{
		TutorialObj.SetActive (false);
	}
	/// <summary>
	/// Second stage of the intro cameras. On the normal path SecondCamera is looked up only here,
	/// so it must exist when this runs 1 s after Start.
	/// </summary>
	void EnableOtherCamera()
	{
		SecondCamera = GameObject.FindGameObjectWithTag ("SecondCamera");
		StartCamera.SetActive (false);
		SecondCamera.SetActive (true);
		Invoke ("EnableRealCamera", 2f);
	}
	/// <summary>
	/// Final stage: the view passes to RccCamera, and StartTimer is set only now, so the countdown
	/// does not run during the intro.
	/// </summary>
	void EnableRealCamera()
	{
		RccCamera.SetActive (true);
		StartCamera.SetActive (false);
		SecondCamera.SetActive (false);
		Debug.Log ("Camera ON");
		StartTimer = true;
	}
	void Update()
	{
		if (StartTimer) 
		{
			StartLevelTime ();
		}
	}
	void SpawnLevels()
	{
		Instantiate(Levels[LevelSelectionHandler.LevelToLoad-1] , Vector3.zero, Quaternion.identity);

	}
	/// <summary>
	/// Unlike the test path, carIndex is used directly as a 0-based index.
	/// </summary>
	void SpawnPlayerCar()
	{
		GameObject CarInstance = Instantiate(playerCars[CarSelectionHandler.carIndex], CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation);
		CarInstance.name = "PlayerCar";
	}
	void ApplyTextureForPlayerCar()
	{
		if (CarSelectionHandler.carIndex == 0) {
		}
		if (CarSelectionHandler.carIndex == 1) {
		}
		if (CarSelectionHandler.carIndex == 2) {
		}
		if (CarSelectionHandler.carIndex == 3) {
		}
		if (CarSelectionHandler.carIndex == 4) {
		}
	}
		



	/// <summary>
	/// Called from Start after 2.7 s and again 0.7 s after a crash continue, because
	/// LevelFailScript destroys the object named Goods; the spawn point is looked up fresh on each
	/// call and the goods prefab is GoodsObj[LevelToLoad - 1].
	/// </summary>
	void SpawnGoods()
	{
		GoodsSpawnPoint = GameObject.FindGameObjectWithTag ("GoodsSpawnPoint");
		Debug.Log ("GoodsSpawnPint::::" + GoodsSpawnPoint.transform.position);
		GameObject GoodsInstance = Instantiate(GoodsObj[LevelSelectionHandler.LevelToLoad-1], GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation);
		GoodsInstance.name = "Goods";
		Debug.Log("Goods Instance Spawn POsition::"+GoodsInstance.transform.position);
	}
	void SpawnTheme()
	{
		// Maps levels to three themes: 1, 4, 5 and 9 use Themes[0]; 2, 6 and 10 use Themes[1]; 3,
		// 7 and 8 use Themes[2]. The sets do not overlap, so at most one theme spawns, and levels
		// outside them spawn none.
		if (LevelSelectionHandler.LevelToLoad == 1 || LevelSelectionHandler.LevelToLoad == 4 || LevelSelectionHandler.LevelToLoad == 5 || LevelSelectionHandler.LevelToLoad == 9)
		{
			Instantiate (Themes [0], Vector3.zero, Quaternion.identity);
		}
		if (LevelSelectionHandler.LevelToLoad == 2 || LevelSelectionHandler.LevelToLoad == 6 || LevelSelectionHandler.LevelToLoad == 10)
		{
		    Instantiate(Themes[1], Vector3.zero, Quaternion.identity);
		}
		if (LevelSelectionHandler.LevelToLoad == 3 || LevelSelectionHandler.LevelToLoad == 7 || LevelSelectionHandler.LevelToLoad == 8) {
		    Instantiate(Themes[2], Vector3.zero, Quaternion.identity);
		}
	}

	/// <summary>
	/// StartLevelTime calls this every frame while StartTimer is set, which holds timeScale at 1
	/// during the countdown.
	/// </summary>
	public void StartTime()
	{		
		Time.timeScale = 1f;
		StartTimer = true;
	}
	/// <summary>
	/// Clearing StartTimer stops Update from calling StartLevelTime, which would otherwise set
	/// timeScale back to 1 on the next frame.
	/// </summary>
	public void StopTime()
	{
		Time.timeScale = 0;
		StartTimer = false;
	}
	/// <summary>
	/// Ends the run as a win, and lvlLc stops the countdown and crash handling. Scoring runs only
	/// while RCC_CarControllerV3 reports IsLevelCompleted, and AssignScore clears that flag, so a
	/// second call shows the popup without paying again.
	/// </summary>
	public void LoadLevelComplete()
	{
		LevelCompletePopup.SetActive (true);
		lvlLc = true;
		if(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 15)
		{
			LC_UnlockAllLevels.SetActive(false);
		}
		if (RCC_CarControllerV3.mee.IsLevelCompleted) {
		    AssignScore();
		}

		// Unlocks the next level only when the highest unlocked level is finished: with 3
		// unlocked, finishing level 3 stores 4, while replaying level 2 leaves 3.
		if (LevelSelectionHandler.LevelToLoad >= PlayerPrefs.GetInt (GameEnums.LevelsUnlocked)) {
			PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + 1));
		}
		Debug.Log("Levels Unlocked in level complete is::"+PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));

		//function submit score to leaderboard
		Zenritro_GPGManager.submitScoreToLeaderBoard(PlayerPrefs.GetInt(GameEnums.TotalCoins));
		if (!scoreStop) {
			GameConfigs2018.rewardForThisLevel = 3000;
			GameConfigs2018.mee.showPreLCScoreDouble ();
			scoreStop = true;
		}

	}
	/// <summary>
	/// Resumes after a failure. A timeout (timerEnd) gives the level 30 more seconds and leaves the
	/// car where it is. A crash moves the car to RCC_CarControllerV3's RespawnPoint if a checkpoint
	/// was hit, or else back to CarSpawnPoint, and respawns the goods after 0.7 s. lvlLc stays set
	/// here; the ContinueBtn path clears it after this returns.
	/// </summary>
	public void WatchVideoSuccessEvent()
	{
		Time.timeScale = 1;
		StartTime ();
		Debug.Log ("watch video success:");

		if (timerEnd) {
			Debug.Log ("timer starts again from 30 seconds." + timerEnd + " Time.timescale is::" + Time.timeScale);
		
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
			LevelTime [LevelSelectionHandler.LevelToLoad - 1] = 30f;
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = false;

			WatchVideoPopup.SetActive(false);
			Time.timeScale = 1;

			timerEnd = false;
		} 
		else 
		{		
			if (RCC_CarControllerV3.mee.isCheckpointHit) {
				WatchVideoPopup.SetActive (false);
			
				Debug.Log ("Hitted chekcpoint");
				// The car stays kinematic while it is moved and is released only after the goods
				// respawn is scheduled.
				GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("PlayerCar").transform.position = RCC_CarControllerV3.mee.RespawnPoint.transform.position;
				GameObject.Find ("PlayerCar").transform.rotation = RCC_CarControllerV3.mee.RespawnPoint.transform.rotation;

				Time.timeScale = 1;
			} 
			else 
			{
				Debug.Log ("Not Hitted chekcpoint");
				GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("PlayerCar").transform.position = CarSpawnPoint.transform.position;
				GameObject.Find ("PlayerCar").transform.rotation = CarSpawnPoint.transform.rotation;
				WatchVideoPopup.SetActive(false);
				Time.timeScale = 1;
			}
			Invoke ("SpawnGoods", 0.7f);
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = false;
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so every ScoreArray index can be
	/// drawn; with an empty array, index 0 is out of range.
	/// </summary>
	void AssignScore()
	{
		RandomScore = ScoreArray [UnityEngine.Random.Range (0, ScoreArray.Length)];
		GeneratedScore = RandomScore;

		Debug.Log ("generated score::" + GeneratedScore);
		LevelsScoreText.GetComponent<Text> ().text = GeneratedScore.ToString();

		AssignLevelRewards ();
		AssignCoins ();
		RCC_CarControllerV3.mee.IsLevelCompleted = false;
	}
	/// <summary>
	/// Together the two conditions cover every time value, so RewardScore is 3000 whatever time is
	/// left; at exactly 30 s both branches run with the same result.
	/// </summary>
	void AssignLevelRewards()
	{
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] >= 30) 
		{
			RewardScore=3000;
			LC_LevelRewardsText.GetComponent<Text> ().text = RewardScore.ToString();
		} 
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] <= 30) 
		{
			RewardScore=3000;
			LC_LevelRewardsText.GetComponent<Text> ().text = RewardScore.ToString();
		}
	}
	/// <summary>
	/// Adds the level score and the reward to the saved total: a drawn score of 1500 plus 3000
	/// gives 4500, which is added to TotalCoins and shown on the level-complete popup.
	/// AssignLevelRewards must run first so that RewardScore is set.
	/// </summary>
	public void AssignCoins()
	{
		CoinsEarned = GeneratedScore + RewardScore;
		Debug.Log ("Coins earned::" + GeneratedScore+" "+ RewardScore +"=="+ CoinsEarned);
		LC_CoinsText.GetComponent<Text> ().text = CoinsEarned.ToString();
		PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + CoinsEarned);
		LC_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
	}
     
	/// <summary>
	/// Dispatches UI buttons by name, with each name checked in its own if; the string must match
	/// exactly, and names with empty bodies do nothing.
	/// </summary>
	public void ButtonClickEvents (string BtnName)
	{
		if(BtnName == "PauseBtn")
		{
			if (GameConfigs2018.mee) {
				GameConfigs2018.mee.showRotationAds (LevelSelectionHandler.LevelToLoad, AdsPageType.upgradeOrLevelSelection, false);
			}
			PausePopup.SetActive (true);
			// timeScale drops 1 s after the pause popup opens; ResumeBtn cancels this pending call
			// so that a quick resume is not frozen afterwards.
			Invoke ("StopTime", 1f);
		}
		if(BtnName == "WatchVideoBtn")
		{
			// A watched video resumes the run the way ContinueBtn does.
			GameConfigs2018.mee.showAnyRewardedVideoHere (new GameConfigs2018.ONVideoCallBack ((bool result) => {
				if (result) {
					ButtonClickEvents ("ContinueBtn");
				}
			}));
		}
		// Declining the continue video turns the run into a failure screen; the ad call passes
		// LevelToLoad - 1, as the other failure paths here do.
		if(BtnName == "CloseBtn")
		{
			WatchVideoPopup.SetActive (false);
			LevelFailPopup.SetActive (true);
			StartTime ();
			if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) >= 15) {
				LF_UnlockAllevels.SetActive (false);
			}
			LF_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
			if (GameConfigs2018.mee) {
				GameConfigs2018.mee.showRotationAds (LevelSelectionHandler.LevelToLoad - 1, AdsPageType.lf, false);
			}
		}
		if(BtnName == "UnlockResumesBtn")
		{
			Debug.Log ("Unlock resumes always");
			Zenritro_IABManager.mee.BUY (4);
		}
		// Resumes through WatchVideoSuccessEvent, then clears lvlLc so that the countdown and
		// crash detection run again.
		if(BtnName == "ContinueBtn")
		{
			WatchVideoPopup.SetActive (false);
			StartTime ();
			WatchVideoSuccessEvent();

			lvlLc = false;
		}
		if(BtnName == "NextBtn")
		{
			// The target name is written to GameEnums._SceneToLoad right after LoadScene is
			// requested; Unity switches scenes on a later frame, so the value is in place before
			// LoadingScene starts.
			SceneManager.LoadScene("LoadingScene");
			GameEnums._SceneToLoad = "LevelsSelection";
		}
		if(BtnName == "GetDoubleCoinsBtn")
		{
		}
		if(BtnName == "ShareBtn")
		{
			Debug.Log ("Share btn clicked");
		}
		if(BtnName == "LC_UnlockAllLevelsBtn")
		{
			Zenritro_IABManager.mee.BUY (2);
			Debug.Log ("Unlock all levels btn clicked");
		}
		if(BtnName == "LC_GetCoinsBtn")
		{
		}
		if(BtnName == "FreeGiftBtnClicked")
		{
			Debug.Log ("Free gift btn clicked");
		}
		if(BtnName == "RetryBtn")
		{
			SceneManager.LoadScene("LoadingScene");
			GameEnums._SceneToLoad = "LevelsSelection";
		}
		if(BtnName == "LF_UnlockAllLevelsBtn")
		{
			Zenritro_IABManager.mee.BUY (1);
			Debug.Log ("Unlock all levels btn clicked");
		}
		if(BtnName == "HomeBtn")
		{
			SceneManager.LoadScene("LoadingScene");
			GameEnums._SceneToLoad = "LevelsSelection";
		}
		
		if(BtnName == "LF_GetCoinsBtn")
		{
		}
		if(BtnName == "FreeGiftBtn")
		{
			Debug.Log ("Free gifts btn clicked");
		}
		if(BtnName == "ResumeBtn")
		{
			PausePopup.SetActive(false);
			CancelInvoke ("StopTime");
			StartTime();
		}
		// The pause-menu retry shows the failure popup and restores timeScale, which the pause may
		// have set to 0.
		if(BtnName == "RetryBtn_Pause")
		{
			PausePopup.SetActive(false);
			LevelFailPopup.SetActive (true);
			StartTime ();
			if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) >= 15) {
				LF_UnlockAllevels.SetActive (false);
			}
			LF_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
			if (GameConfigs2018.mee) {
				Zenritro_AdmobManager.needAutoInterstitial = AdsPageType.upgradeOrLevelSelection;
				GameConfigs2018.mee.showRotationAds (LevelSelectionHandler.LevelToLoad - 1, AdsPageType.lf, false);
			}
		}
		if(BtnName == "MoreGamesBtn")
		{
			Debug.Log ("More games btn clicked");
		}
		if(BtnName == "Pause_FreeGiftsBtn")
		{
			Debug.Log ("Free gifts btn clicked");
		}
		if(BtnName == "Pause_GetCoinsBtn")
		{
		}
	}
	/// <summary>
	/// Adds twice CoinsEarned on top of the amount AssignCoins already stored: with 4500 earned,
	/// the total grows by a further 9000, or 13500 for the level.
	/// </summary>
	void GetDoubleCoins()
	{
		PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + CoinsEarned * 2);
		LC_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
	}

	/// <summary>
	/// Only a true video result hides the 2x button and pays out; a false result leaves the button
	/// for another try.
	/// </summary>
	public void doubleMyLevelScore(){
		Debug.Log ("showing video");
		GameConfigs2018.mee.showAnyRewardedVideoHere (new GameConfigs2018.ONVideoCallBack ((bool result) => {
			if (result) {
				Debug.Log ("watched Video reward here..." + 1000);

				twoXbutton.SetActive(false);
				GetDoubleCoins();
			} else {
				
			}
		}));
	}



	/// <summary>
	/// Runs every frame while StartTimer is set, and the countdown moves only while lvlLc is false.
	/// For example, 95.4 s left gives Floor(95.4/60) = 1 and Floor(95.4 % 60) = 35, shown as
	/// "01:35".
	/// </summary>
	void StartLevelTime()
	{
		StartTime ();

		if (!lvlLc) {
			LevelTime [LevelSelectionHandler.LevelToLoad - 1] -= Time.deltaTime;
			float minutes = Mathf.Floor (LevelTime [LevelSelectionHandler.LevelToLoad - 1] / 60);
			float seconds = Mathf.Floor (LevelTime [LevelSelectionHandler.LevelToLoad - 1] % 60);
			string timerText = minutes.ToString ("00") + ":" + seconds.ToString ("00");
			TimerText.GetComponent<Text> ().text = timerText;
		}
		// At zero, timerEnd tells WatchVideoSuccessEvent to add time rather than respawn, and
		// lvlLc keeps this block from firing again next frame. A saved UnlockAllresumes of 1 swaps
		// the video buttons for Continue, and the car is frozen by making it kinematic.
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] <= 0 && !lvlLc) {
			
			timerEnd = true;

			WatchVideoPopup.SetActive (true);
			lvlLc = true;
			if (PlayerPrefs.GetInt (GameEnums.UnlockAllresumes) == 1) {
				LevelFailScript.mee.SetWatchVideoBtns ();
			}
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
			if (GameConfigs2018.mee) {
				GameConfigs2018.mee.showRotationAds(LevelSelectionHandler.LevelToLoad-1,AdsPageType.prelf,false);
			}
		}
	}
	/// <summary>
	/// Alternates the camera target: the first click follows the object tagged DriverCam and shows
	/// the cockpit; the second returns to the PlayerCar tag, hides the cockpit and resets CamCount
	/// to 0.
	/// </summary>
	public void CameraButtonClicked()
	{
		CamCount = CamCount + 1;
		if (CamCount == 1) {
			RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag ("DriverCam");
			RCC_Camera.mee.SetPlayerCar (RCC_Camera.mee.Target);
			Cockpit.SetActive (true);
		}
		if (CamCount == 2) {
			RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag ("PlayerCar");
			RCC_Camera.mee.SetPlayerCar (RCC_Camera.mee.Target);
			Cockpit.SetActive (false);
			CamCount = 0;
		}
	}
}
