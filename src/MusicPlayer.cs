using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	/// <summary>
	/// Objects marked this way are not destroyed on scene load, so music keeps playing across
	/// scenes.
	/// </summary>
	void Start() {
		// Make the GameObject persistent from scene to scene
		DontDestroyOnLoad(transform.gameObject);
	}

}
