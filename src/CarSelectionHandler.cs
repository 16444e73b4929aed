using UnityEngine;
/// <summary>
/// The car page of the level-selection scene; carIndex is the 0-based index into GameManager.playerCars.
/// </summary>
public class CarSelectionHandler : MonoBehaviour
{
	public static int carIndex;

	public void SelectCar (int CarNo)
	{
		carIndex = CarNo;
		Debug.Log ("Car selected::" + CarNo);
		LevelSelectionHandler.mee.CarSelectionPage.SetActive (false);
		LevelSelectionHandler.mee.LevelSelectionPage.SetActive (true);
	}
}
