/*
 * Drives the level-selection menu: it opens on the car page, makes levels up to the saved unlocked
 * count clickable, and scrolls the list toward the newest unlocked level. Choosing a level stores
 * its 1-based number in the static LevelToLoad, which GameManager reads in the play scene, and
 * requests LoadingScene with Playarea as the target. Clicking a locked icon leads to a purchase
 * call instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LevelSelectionHandler : MonoBehaviour
{
	public static LevelSelectionHandler mee;

	public GameObject LevelSelectionPage;
	public GameObject CarSelectionPage;
	public GameObject StorePage;
	public GameObject[] Levels;
	public GameObject[] DummyLevelICons;
	public GameObject[] inapp;
	/// <summary>
	/// Static, so it survives the scene change; GameManager subtracts 1 from it to index its
	/// arrays.
	/// </summary>
	public static int LevelToLoad;

	public GameObject levelsContent;
	public GameObject TotalCoinsText;
	public int storeVal;
	public GameObject UnlockAllLevelsBtn;
	public int[] LevelsXVal;
	int UnlockedLevelCount;
	public Scrollbar AllLevels;

	public GameObject unlockAllLevelpopUp;
	public bool isAllLevelsUnlocked ;
	int levelCount;
	int levelcont;
	/// <summary>
	/// Start treats every level as unlocked once the saved count reaches this value.
	/// </summary>
	public int TotalLevelNo = 15;

	void Awake()
	{
		mee = this;
		unlockAllLevelpopUp.SetActive (false);
	}

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		LevelSelectionPage.SetActive (false);
		CarSelectionPage.SetActive (true);
		levelsContent.SetActive (false);
		// A fresh install has no saved value; level 1 is always open.
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 0) {
			PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 1);
		}
		LevelLockCheck ();
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) >= TotalLevelNo) {
			isAllLevelsUnlocked = true;
		}
		SetLevelPositions ();
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 4) {
			if (LevelSelectionPage.activeInHierarchy && !isAllLevelsUnlocked) {
				Zenritro_IABManager.mee.BUY (1);
			}
		}
	}
    public void CloseUnlokAllLevelsPopUp()
	{
		unlockAllLevelpopUp.SetActive (false);
	}
	public void LevelLockCheck()
	{
		levelsContent.SetActive (true);
		levelCount = PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		// Levels, DummyLevelICons and inapp each need TotalLevelNo entries. Start saves at least 1,
		// so level 1 is always open.
		for (int i = 0; i < TotalLevelNo; i++) {
			// With 3 unlocked, i = 0, 1 and 2 become clickable and lose their lock and purchase
			// overlays; the rest stay non-clickable, with their overlays as set in the scene.
			if (i <= levelCount - 1) {
				Levels [i].GetComponent<Image> ().raycastTarget = true;

				DummyLevelICons [i].SetActive (false);
				inapp[i].SetActive (false);

			} else {
				Levels [i].GetComponent<Image> ().raycastTarget = false;
			}
		}
	}

	public void OnButtonClick(string BtnName)
	{
		if (BtnName == "BackBtn") {
			CarSelectionPage.SetActive (true);
			LevelSelectionPage.SetActive (false);
		}

		if (BtnName == "UnlockAllLevelsBtn") {
			Debug.LogError ("Unlock all levels Button clicked");
			Zenritro_IABManager.mee.BUY (1);
		}

		if (BtnName == "MoreGamesBtn") {
			Debug.LogError ("Moregames in levelselection clciked");
		}
		if (BtnName == "GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
			Debug.Log ("Get Free Gift Here");
		}
		if(BtnName == "StoreBtn")
		{
			Debug.Log("Open store now from level selection page");
			storeVal = 1;
			LevelSelectionPage.SetActive(false);
			StorePage.SetActive(true);
		}
	}
	public void udateLevelsectioncoins()
	{
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
	}

	public void LevelIconClicked(int LevelNo)
	{
		// GameManager indexes LevelTime, Levels and GoodsObj with LevelToLoad - 1.
		LevelToLoad = LevelNo;
		cameraControl.SliderPulled = true;
		SceneManager.LoadScene("LoadingScene");
		GameEnums._SceneToLoad = "Playarea";

	}
	/// <summary>
	/// Only a level whose lock overlay is still showing triggers the purchase.
	/// </summary>
	public void inappclick(int LevelNo)
	{
		LevelToLoad = LevelNo;
		print("level number"+LevelNo);
		// LevelNo is the 1-based level number, as in LevelIconClicked.
		if (DummyLevelICons [LevelNo - 1].activeInHierarchy)
		{
			print ("inapp LEVELS...............................");
			Zenritro_IABManager.mee.BUY (1);
		}
	}
	/// <summary>
	/// Picks a scrollbar position from the unlocked count: 4 gives 0.2522227, 5 to 7 give
	/// 0.4309775, 8 to 11 give 0.6511315, 12 or more give 0.9422098, and anything lower gives 0.
	/// For example, 6 unlocked scrolls to 0.4309775.
	/// </summary>
	void SetLevelPositions()
	{

		int LevelsUnlockedVal =	PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		if (LevelsUnlockedVal > 3 && LevelsUnlockedVal < 5) 
		{
			print ("greaterthan 3 lessthan 5");
			AllLevels.value = 0.2522227f;
		}
		else if (LevelsUnlockedVal >= 5 && LevelsUnlockedVal < 8) 
		{
			AllLevels.value = 0.4309775f;
		}
		else if (LevelsUnlockedVal >= 8 && LevelsUnlockedVal < 12) 
		{
			AllLevels.value = 0.6511315f;
		}
		else if (LevelsUnlockedVal >= 12) 
		{
			AllLevels.value = 0.9422098f;
		}
		else 
		{
			AllLevels.value = 0f;
		}
		LevelsUnlockedVal = 0;
	}
	public static int Lcount=1;

	void Update () 
	{
	}
}
