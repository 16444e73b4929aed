using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The script of the LoadingScene: opens the scene that the other scenes named in GameEnums._SceneToLoad.
/// </summary>
public class LoadingSceneHandler : MonoBehaviour
{
	void Start ()
	{
		Debug.Log ("Loading scene::" + GameEnums._SceneToLoad);
		SceneManager.LoadScene (GameEnums._SceneToLoad);
	}
}
