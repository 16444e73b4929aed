/*
 * Turns a collision into a crash failure: when the goods or the player car hit this object while
 * the run is live, it opens GameManager's continue popup and destroys the goods. GameManager's
 * timeout path reuses its button swap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class LevelFailScript : MonoBehaviour 
{
	public static LevelFailScript mee;
	void Awake()
	{
		mee = this;
	}
	// Use this for initialization
	void Start () 
	{
		
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so either tag counts only while lvlLc is false; the popup
	/// check keeps a second hit from repeating the work.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Goods" && !GameManager.mee.lvlLc || col.gameObject.tag == "PlayerCar" && !GameManager.mee.lvlLc) 
		{
			if (!GameManager.mee.WatchVideoPopup.activeInHierarchy) {
				print ("...........gameobject NAME" + col.gameObject.tag);
				Debug.Log ("Watch video to continue set active");
				GameManager.mee.WatchVideoPopup.SetActive (true);
				// GameManager.SpawnGoods respawns the goods after a continue.
				Destroy (GameObject.Find ("Goods"));
				if (PlayerPrefs.GetInt (GameEnums.UnlockAllresumes) == 1) {
					SetWatchVideoBtns ();
				}
				if (GameConfigs2018.mee) {
					GameManager.mee.lvlLc = true;
					GameConfigs2018.mee.showRotationAds (LevelSelectionHandler.LevelToLoad - 1, AdsPageType.prelf, false);
				}
			}
		}
	}

	public void SetWatchVideoBtns()
	{
		GameManager.mee.WatchVideoBtn.SetActive (false);
		GameManager.mee.UnlockResumesAlwaysBTn.SetActive (false);
		GameManager.mee.ContinueBtn.SetActive (true);
	}
}
