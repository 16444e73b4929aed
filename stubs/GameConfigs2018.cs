// A stand-in for the publisher's ad layer (GameConfigs2018, Zenritro_AdmobManager): it shows no ads, it logs the ad
// that each call stands for, and a rewarded video counts as watched to its end.
using UnityEngine;

public enum AdsPageType { ingame, upgradeOrLevelSelection, lf, prelf }

public class GameConfigs2018 : MonoBehaviour
{
	public static GameConfigs2018 mee;
	public static int rewardForThisLevel;
	public delegate void ONVideoCallBack (bool result);

	void Awake()
	{
		mee = this;
	}
	public void showRotationAds (int level, AdsPageType page, bool show)
	{
		Debug.Log ("Ad: rotation ad for level " + level + " on " + page);
	}
	public void showPreLCScoreDouble ()
	{
		Debug.Log ("Ad: double score offer for " + rewardForThisLevel);
	}
	public void showAnyRewardedVideoHere (ONVideoCallBack callBack)
	{
		Debug.Log ("Ad: rewarded video watched");
		callBack (true);
	}
}
public class Zenritro_AdmobManager
{
	public static AdsPageType needAutoInterstitial;
}
