// A stand-in for the car-physics controller package (RCC_CarControllerV3, RCC_Camera) with this project's own fields:
// no driving physics; the truck meets the level only through its triggers.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public static RCC_CarControllerV3 mee;
	public bool IsLevelCompleted;
	public bool isCheckpointHit;
	public GameObject RespawnPoint;

	void Awake()
	{
		mee = this;
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Checkpoint") {
			isCheckpointHit = true;
			RespawnPoint = other.gameObject;
		}
		if (other.gameObject.tag == "Finish") {
			IsLevelCompleted = true;
			GameManager.mee.LoadLevelComplete ();
		}
	}
}
public class RCC_Camera : MonoBehaviour
{
	public static RCC_Camera mee;
	public GameObject Target;

	void Awake()
	{
		mee = this;
	}
	public void SetPlayerCar (GameObject player)
	{
		Target = player;
		Debug.Log ("Camera follows " + player.name);
	}
}
