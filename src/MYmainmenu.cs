using UnityEngine;

public class MYmainmenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Needs a bl_SceneLoader object in the scene.
	/// </summary>
	public void Play(){
		bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
		sceneLoader.LoadLevel("LevelSelection");
	}
	public void More_game(){
		// Opens the store page outside the game.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}
