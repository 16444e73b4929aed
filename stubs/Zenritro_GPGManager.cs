// A stand-in for the Play Games wrapper: the leaderboard score is only logged.
using UnityEngine;

public class Zenritro_GPGManager
{
	public static void submitScoreToLeaderBoard (int score)
	{
		Debug.Log ("Leaderboard: score " + score);
	}
}
