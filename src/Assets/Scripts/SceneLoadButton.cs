using UnityEngine;

public class SceneLoadButton : MonoBehaviour {
	public string sceneName;
}
