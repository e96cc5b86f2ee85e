// A plain stand-in for the loading-screen component that every scene-changing button looks up: it
// loads the scene at once, with no loading screen.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour {
	public void LoadLevel (string name) {
		SceneManager.LoadScene (name);
	}
}
