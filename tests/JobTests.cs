/*
 * Checks the game's jobs end to end: scenes are loaded with Program.Load, commands are sent with
 * Program.Do, and results are read back through GameObject.Find and PlayerPrefs. Load clears the
 * scene and coroutines, but it leaves Time.timeScale, MYGameManger's static fields and the
 * PlayerPrefs file alone, so tests that depend on these set them first. Shown needs its object
 * active: otherwise Find gives null and the GetComponent call throws.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job; the engine is static, so they all stay in this class, which runs them in turn.
public class JobTests {
	public JobTests () {
		// xUnit builds a new instance for each test, so this runs before each one; a test that
		// leaves the scale at 0 would otherwise freeze game time for the tests after it.
		Time.timeScale = 1;
	}

	static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	static string Shown (string name) {
		return ((Text)GameObject.Find (name).GetComponent (typeof (Text))).text;
	}

	[Fact]
	public void LevelStartShowsTheBriefingAndResetsTheCount () {
		// The count is set above zero first, so the last check shows that loading the level resets
		// it.
		MYGameManger.Enmey_killed = 5;
		Program.Load ("Level7");
		Assert.Equal ("You have to kill 3 terrorist to complete this Level.", Shown ("Level_info"));
		Assert.True (Active ("LevelInfo_Screen"));
		foreach (string screen in new[] { "GameControl_Screen", "LevelComplete_Screen", "LevelFailed_Screen", "Pause_Screen" })
			Assert.False (Active (screen));
		Assert.Equal ("Enemy Left : 3", Shown ("Remaining_enmey"));
		Assert.Equal ("Enemy Killed : 0", Shown ("Killed_enmey"));
		Assert.Equal (0, MYGameManger.Enmey_killed);
	}

	[Fact]
	public void GameStartSendsTheWavesRepeatTimeApart () {
		Program.Load ("Level3");
		Program.Do ("GameStart_button");
		Assert.False (Active ("LevelInfo_Screen"));
		Assert.True (Active ("GameControl_Screen"));
		Assert.True (Active ("Enmey_Wave1"));
		Assert.False (Active ("Enmey_Wave2"));
		// Load's frame leaves Now at 0.02 and the click's frame leaves it at 0.04. The 995 frames
		// plus one reach 19.96, short of the 20-second mark after the click; the next 0.1 (5 + 1
		// frames) reaches 20.08.
		Program.Do ("wait 19.9");
		Assert.False (Active ("Enmey_Wave2"));
		Program.Do ("wait 0.1");
		Assert.True (Active ("Enmey_Wave2"));
	}

	[Fact]
	public void HudShowsHealthAndAmmoNextFrame () {
		Program.Load ("Level1");
		Program.Do ("health 80");
		Program.Do ("ammo 12/30");
		Assert.Equal ("80", Shown ("Current_Health"));
		Assert.Equal ("12/30", Shown ("Current_Aimmo"));
	}

	[Fact]
	public void KillsCountDownAndTheLastCompletesTheLevel () {
		Program.Load ("Level5");
		Program.Do ("GameStart_button");
		Program.Do ("kill");
		Program.Do ("kill");
		Assert.Equal ("Enemy Left : 1", Shown ("Remaining_enmey"));
		Assert.Equal ("Enemy Killed : 2", Shown ("Killed_enmey"));
		Assert.False (Active ("LevelComplete_Screen"));
		Program.Do ("kill");
		Assert.True (Active ("LevelComplete_Screen"));
		Assert.False (Active ("GameControl_Screen"));
	}

	[Fact]
	public void CompletingALevelOnlyRaisesTheSavedProgress () {
		// The file outlives each test, so the value is seeded here. From 2, Level7 must raise it,
		// and the later Level3 must leave it at 7.
		PlayerPrefs.SetInt ("Levellengh", 2);
		Program.Load ("Level7");
		Program.Do ("LevelComplete");
		Assert.Equal (7, PlayerPrefs.GetInt ("Levellengh"));
		Program.Load ("Level3");
		Program.Do ("LevelComplete");
		Assert.Equal (7, PlayerPrefs.GetInt ("Levellengh"));
	}

	[Fact]
	public void LevelFailedShowsItsScreen () {
		Program.Load ("Level2");
		Program.Do ("LevelFailed");
		Assert.True (Active ("LevelFailed_Screen"));
		Assert.False (Active ("GameControl_Screen"));
	}

	[Fact]
	public void PauseAndResumeSwapTheScreens () {
		Program.Load ("Level4");
		Program.Do ("GameStart_button");
		Program.Do ("Pause");
		Assert.True (Active ("Pause_Screen"));
		Assert.False (Active ("GameControl_Screen"));
		Program.Do ("wait 30");
		// The test expects the pause to hold back the second wave through 30 seconds, and the
		// resume to let it come within 20 more.
		Assert.False (Active ("Enmey_Wave2"));
		Program.Do ("Resume_button");
		Assert.False (Active ("Pause_Screen"));
		Assert.True (Active ("GameControl_Screen"));
		Program.Do ("wait 20");
		Assert.True (Active ("Enmey_Wave2"));
	}

	[Fact]
	public void RetryLoadsTheSameLevelAgain () {
		Program.Load ("Level4");
		Program.Do ("kill");
		// Because of the kill, the zero count afterwards shows that the reload reset it.
		Program.Do ("Retry_button");
		Assert.Equal ("Level4", Application.loadedLevelName);
		Assert.Equal ("Enemy Killed : 0", Shown ("Killed_enmey"));
	}

	[Theory]
	[InlineData ("Level7", "Level8")]
	[InlineData ("Level24", "Mainmenu")]
	[InlineData ("Arena", "Level1")]
	public void NextButtonLoadsTheNextLevel (string level, string next) {
		Program.Load (level);
		Program.Do ("LC_Next_button");
		Assert.Equal (next, Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("Level_button", "LevelSelection")]
	[InlineData ("MainMenu_button", "Mainmenu")]
	public void LeavingALevelRestoresNormalSpeed (string button, string scene) {
		Program.Load ("Level1");
		// The scale is forced to 0 first, so reading 1 afterwards shows that the button restored
		// it.
		Time.timeScale = 0;
		Program.Do (button);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuPlaysAndOpensTheStore () {
		Program.Load ("Mainmenu");
		StringWriter output = new StringWriter ();
		// OpenURL only prints here, so the output is captured to check the address.
		Console.SetOut (output);
		Program.Do ("More_game");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/developer", output.ToString ());
		Program.Do ("Play");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnedEnemyIsDestroyedAfterSevenSecondsOfGameTime () {
		Program.Load ("Level1");
		Program.Do ("GameStart_button");
		Program.Do ("wait 20");
		// Now is 20.06 here. With a spawn at 20.02, the next 6.92 s reach 26.98, short of seven
		// seconds. The five seconds at scale 0 leave Now unchanged, and the final 0.12 s reach
		// 27.10, past 27.02.
		Program.Do ("wait 6.9");
		Assert.True (Active ("enmey(Clone)"));
		Time.timeScale = 0;
		Program.Do ("wait 5");
		Assert.True (Active ("enmey(Clone)"));
		Time.timeScale = 1;
		Program.Do ("wait 0.1");
		Assert.False (Active ("enmey(Clone)"));
	}

	[Fact]
	public void WaveSpawnsItsTwoEnemyKindsInTurnEveryTwentySeconds () {
		Program.Load ("Level1");
		Program.Do ("GameStart_button");
		// The click leaves Now at 0.04, and 19 seconds plus one frame reach 19.06, so the
		// 20-second mark has not come; the next wait reaches 20.08.
		Program.Do ("wait 19");
		Assert.False (Active ("enmey(Clone)"));
		Program.Do ("wait 1");
		Assert.True (Active ("enmey(Clone)"));
		Assert.False (Active ("enmey1(Clone)"));
		Program.Do ("wait 20");
		Assert.True (Active ("enmey1(Clone)"));
	}
}
