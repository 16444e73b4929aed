using UnityEngine;
/// <summary>
/// Sits on TutorialObj and shows its steps one at a time; after the last step it is saved as seen.
/// </summary>
public class TutorialScript : MonoBehaviour
{
	public static TutorialScript mee;
	public GameObject[] Steps;
	int StepNum;

	void Awake()
	{
		mee = this;
	}
	public void ChangeTutorial ()
	{
		if (StepNum == Steps.Length) {
			PlayerPrefs.SetInt (GameEnums.Tutorial, 1);
			GameManager.mee.CloseTutorial ();
			return;
		}
		for (int i = 0; i < Steps.Length; i++) {
			Steps [i].SetActive (i == StepNum);
		}
		StepNum++;
		Debug.Log ("Tutorial step::" + StepNum);
	}
}
