using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadButton : MonoBehaviour {
	public string sceneName;

	// The loader scene takes the player to the named scene.
	void OnClick () {
		SceneLoaderManager.sceneNameToLoad = sceneName;
		SceneManager.LoadScene ("SceneLoader");
	}
}
