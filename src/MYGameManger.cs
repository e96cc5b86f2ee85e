/*
 * Runs one level's flow: Start shows the level briefing and hides every other screen, resets the
 * kill counter, and gets a level number (1 to 24) from the scene name. The start button begins the
 * timed enemy waves, and each reported kill updates the counters until the level completes.
 * Complete, failed and pause screens replace the control screen and show an interstitial ad. The
 * static fields are public, so other scripts can write the kill count and the health and ammo
 * strings, which Update copies to the screen every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MYGameManger : MonoBehaviour {
	public GameObject Player;
	public int Total_Number_of_emeny;
	public GameObject GameControl_Screen, LevelComplete_Screen, LevelFailed_Screen,LevelInfo_Screen,Pause_Screen;
	public Text Level_info;
	public Text Remaining_enmey, Killed_enmey, Current_Health, Current_Aimmo;
	public GameObject[] Enmey_Wave;
	/// <summary>
	/// Static, so the count lives outside this instance; Start resets it to 0 so a kill count from
	/// a previous scene is not carried over.
	/// </summary>
	public static int Enmey_killed;
	public static string Health_status,Aimmo_status;
	int Enemy_left;
	string Level_name;
	public float repeatTime;
	int Current_levelnumber;
	// Use this for initialization
	void Start () {
		Level_info.text = "You have to kill "+ Total_Number_of_emeny+" terrorist to complete this Level.";
		LevelInfo_Screen.SetActive (true);
		GameControl_Screen.SetActive (false);
		LevelComplete_Screen.SetActive (false);
		LevelFailed_Screen.SetActive (false);
		Pause_Screen.SetActive (false);
		Enmey_killed = 0;
		Enemy_left = Total_Number_of_emeny;
		Remaining_enmey.text = "Enemy Left : "+Total_Number_of_emeny;
		Killed_enmey.text = "Enemy Killed : "+Enmey_killed;
		Health_status= string.Empty;
		Aimmo_status=string.Empty;
		// The scene name drives both level_number and the special case for the last level in
		// LC_Next_button.
		Level_name = Application.loadedLevelName;
		Debug.Log (Level_name);
		level_number ();
	}
	
	// Update is called once per frame
	void Update () {
		// These texts are refreshed every frame from the static strings, so they show whatever was
		// last written there.
		Current_Health.text = Health_status;
		Current_Aimmo.text = Aimmo_status;
	}
	public void GameStart_button() {
		GameObject ADobject = GameObject.Find ("AD");
		AD ADscript = (AD)ADobject.GetComponent (typeof(AD));
		ADscript.RequestInterstitial ();
		LevelInfo_Screen.SetActive (false);
		GameControl_Screen.SetActive (true);
		// The waves begin only after the briefing is dismissed, not in Start.
		StartCoroutine (RepeatingFunction ());
	}
	public void Resume_button(){
		// Pause sets the time scale to 0, so resuming must restore it to 1 before play continues.
		Time.timeScale = 1;
		GameControl_Screen.SetActive (true);
		Pause_Screen.SetActive (false);
		GameObject ADobject = GameObject.Find ("AD");
		AD ADscript = (AD)ADobject.GetComponent (typeof(AD));
		ADscript.RequestInterstitial ();
	}
	public void Retry_button(){
		bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
		sceneLoader.LoadLevel(Application.loadedLevelName);
	}
	public void LC_Next_button(){
		// The last level returns to the main menu instead of building a name that would go past
		// Level24.
		if (Level_name == "Level24") {
			bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
			sceneLoader.LoadLevel("Mainmenu");
		} else {
			// For example, Level7 gives Current_levelnumber 7 and loads "Level8". If the scene
			// name matched no case in level_number, the number stays 0 and this loads "Level1".
			string nextlevel = "Level" + (Current_levelnumber + 1);
			bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
			sceneLoader.LoadLevel(nextlevel);
		}
	}
	public void Level_button(){
		Time.timeScale = 1;
		bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
		sceneLoader.LoadLevel("LevelSelection");
	}
	public void MainMenu_button(){
		Time.timeScale = 1;
		bl_SceneLoader sceneLoader = (bl_SceneLoader) FindObjectOfType(typeof(bl_SceneLoader));
		sceneLoader.LoadLevel("Mainmenu");
	}
	public void update_enmeyKilled(){
		// This recomputes the remainder from the static kill count on every call rather than
		// decrementing it. For example, 10 total and 10 killed gives 0, which completes the level.
		Enemy_left = Total_Number_of_emeny - Enmey_killed;
		Remaining_enmey.text = "Enemy Left : "+Enemy_left;
		Killed_enmey.text = "Enemy Killed : "+Enmey_killed;
		if (Enemy_left <= 0) {
			LevelComplete ();
		}
	}
	public void LevelComplete(){
		GameControl_Screen.SetActive (false);
		LevelComplete_Screen.SetActive (true);
		// GetInt returns 0 when the key is absent, so the first level completed is always saved.
		// The key only ever grows: finishing level 3 after level 5 leaves 5.
		int levellengh = PlayerPrefs.GetInt ("Levellengh");
		if (Current_levelnumber > levellengh) {
			PlayerPrefs.SetInt("Levellengh",Current_levelnumber);
		}
		GameObject ADobject = GameObject.Find ("AD");
		AD ADscript = (AD)ADobject.GetComponent (typeof(AD));
		ADscript.ShowInterstitial ();
	}
	public void LevelFailed(){
		GameControl_Screen.SetActive (false);
		LevelFailed_Screen.SetActive (true);
		GameObject ADobject = GameObject.Find ("AD");
		AD ADscript = (AD)ADobject.GetComponent (typeof(AD));
		ADscript.ShowInterstitial ();
	}
	public void Pause(){
		Time.timeScale = 0;
		GameControl_Screen.SetActive (false);
		Pause_Screen.SetActive (true);
		GameObject ADobject = GameObject.Find ("AD");
		AD ADscript = (AD)ADobject.GetComponent (typeof(AD));
		ADscript.ShowInterstitial ();
	}
	void Levelmaking(){
		StartCoroutine (RepeatingFunction ());
	}
	/// <summary>
	/// Activates each wave object in array order and waits repeatTime seconds between activations.
	/// WaitForSeconds runs on scaled time, so the sequence halts while Pause holds the time scale
	/// at 0.
	/// </summary>
	IEnumerator RepeatingFunction() {
		int i=0;
		while (i < Enmey_Wave.Length) {
			Enmey_Wave[i].SetActive(true);
			yield return new WaitForSeconds(repeatTime);
			i++;
		}
	}
	/// <summary>
	/// Any scene name outside Level1 to Level24 leaves Current_levelnumber at its default of 0 and
	/// only logs a message.
	/// </summary>
	void level_number(){
		if (Level_name == "Level1") {
			Current_levelnumber = 1;
		}else if (Level_name == "Level2") {
			Current_levelnumber = 2;
		}else if (Level_name == "Level3") {
			Current_levelnumber = 3;
		}else if (Level_name == "Level4") {
			Current_levelnumber = 4;
		}else if (Level_name == "Level5") {
			Current_levelnumber = 5;
		}else if (Level_name == "Level6") {
			Current_levelnumber = 6;
		}else if (Level_name == "Level7") {
			Current_levelnumber = 7;
		}else if (Level_name == "Level8") {
			Current_levelnumber = 8;
		} else if (Level_name == "Level9") {
			Current_levelnumber = 9;
		}else if (Level_name == "Level10") {
			Current_levelnumber = 10;
		}else if (Level_name == "Level11") {
			Current_levelnumber = 11;
		}else if (Level_name == "Level12") {
			Current_levelnumber = 12;
		}else if (Level_name == "Level13") {
			Current_levelnumber = 13;
		}else if (Level_name == "Level14") {
			Current_levelnumber = 14;
		}else if (Level_name == "Level15") {
			Current_levelnumber = 15;
		}else if (Level_name == "Level16") {
			Current_levelnumber = 16;
		}else if (Level_name == "Level17") {
			Current_levelnumber = 17;
		}else if (Level_name == "Level18") {
			Current_levelnumber = 18;
		}else if (Level_name == "Level19") {
			Current_levelnumber = 19;
		}else if (Level_name == "Level20") {
			Current_levelnumber = 20;
		}else if (Level_name == "Level21") {
			Current_levelnumber = 21;
		}else if (Level_name == "Level22") {
			Current_levelnumber = 22;
		}else if (Level_name == "Level23") {
			Current_levelnumber = 23;
		}else if (Level_name == "Level24") {
			Current_levelnumber = 24;
		}else {
			Debug.Log ("Check May Be something worng in Level Pref for unlock levels");
		}
	}
}
