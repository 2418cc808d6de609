/*
 * Carries the player's theme, skill, level and player count across scene loads, and builds scene
 * names and PlayerPrefs keys from them. Main makes this object and its overlay menus survive scene
 * changes and asks LevelList for each skill's level count, which comes back through the On*Length
 * methods. Menu callbacks set the state, then load scenes. OnLevelWasLoaded turns the loading
 * scene into the actual maze scene. Gameplay objects are paused and resumed through SendMessage,
 * and CheckForHighScore keeps a sorted top five per level that SaveInitials and GiveMeHighScorePos
 * later read through newHighScore.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MainController : MonoBehaviour
{
	/// <summary>
	/// Main and every scene load hide these overlays, and the pause and goal methods show them
	/// again.
	/// </summary>
	public GameObject abortMenu;
	public GameObject clearTimesMenu;
	public GameObject hitEnterPrompt;
	public GameObject music;

	/// <summary>
	/// Build index of the loading scene; OnLevelWasLoaded compares each loaded index with it.
	/// </summary>
	public int loadingScreenIndex = 2;

	/// <summary>
	/// Theme, skill and level form scene names and score keys; theme "classic", skill "2" and level
	/// 3 give the scene "classic_2_3_1P" and keys "classic_2_3_&lt;slot&gt;_time".
	/// </summary>
	string currentTheme;
	int currentLevel;
	string currentSkill;
	
	/// <summary>
	/// Level counts per skill, filled by LevelList callbacks; while they are still 0,
	/// ClearHighScores writes nothing and level navigation wraps to 0 or -1.
	/// </summary>
	int GentleListLength;
	int ModerateListLength;
	int ChallengingListLength;
	int InsaneListLength;
	int DiabolicalListLength;
	
	/// <summary>
	/// Stays 0 until OnLoadSinglePlayer or OnLoadTwoPlayer runs; with 0 the loading scene loads no
	/// maze.
	/// </summary>
	int numberOfPlayers = 0;
	
	int winningPlayer = 0;
	
	/// <summary>
	/// 0 means the last CheckForHighScore placed nothing; 1 to 5 is the slot the new time took.
	/// </summary>
	int newHighScore = 0;
	float player1Time = 0.0f;
	float player2Time = 0.0f;
	
	/// <summary>
	/// A shared field, so ClearHighScores and ClearSkillScores both overwrite it as their level
	/// counter.
	/// </summary>
	int i = 0;
	GUIAudio guiAudioController;
	LevelList levelList;
	
	/// <summary>
	/// OnQuit opens a web page only when this is 1.
	/// </summary>
	int playCheck = 0;

    /// <summary>
    /// Resets the time scale to 1, since pausing elsewhere may have changed it, then loads the main
    /// menu.
    /// </summary>
    public void Awake() {
		Time.timeScale = 1.0f;
		OnLoadMainMenu();
    }

	/// <summary>
	/// As an IEnumerator, the two-second scaled-time delay only happens when this is run as a
	/// coroutine.
	/// </summary>
	public IEnumerator OnQuit() {
		yield return new WaitForSeconds(2);
		print("Quitting");
		if (playCheck == 1) { Application.OpenURL("https://server.example/scripts/mmaze.php"); }
		Application.Quit();
    }
	
	/// <summary>
	/// Sets the theme but leaves currentSkill as it was.
	/// </summary>
	public void OnStartGame() {
		SetTheme("classic");
		Application.LoadLevel("classic_SkillSelect");
	}
	
	public void OnLoadMainMenu() {
		Application.LoadLevel("main_menu");
	}

	/// <summary>
	/// LevelList replies to Main's Get*Length messages through these five methods.
	/// </summary>
	public void OnGentleLength(int length) {
		print("got lengths");
		GentleListLength = length;
	}
	public void OnModerateLength(int length) {
		ModerateListLength = length;
	}
	public void OnChallengingLength(int length) {
		ChallengingListLength = length;
	}
	public void OnInsaneLength(int length) {
		InsaneListLength = length;
	}
	public void OnDiabolicalLength(int length) {
		DiabolicalListLength = length;
	}
	
	/// <summary>
	/// Resets all five slots of every level in each skill to rising default times named "COM",
	/// always under the "classic" theme whatever currentTheme is. For example, Gentle level 0 slot
	/// 1 becomes "classic_1_0_1_time" = 25. The loop bounds come from the stored lengths.
	/// </summary>
	public void ClearHighScores() {
		print("Clearing High Scores");
		for (i=0; i<GentleListLength; i++) {
			PlayerPrefs.SetFloat("classic_1_"+i+"_1_time",25);
			PlayerPrefs.SetString("classic_1_"+i+"_1_name","COM");
			PlayerPrefs.SetFloat("classic_1_"+i+"_2_time",30);
			PlayerPrefs.SetString("classic_1_"+i+"_2_name","COM");
			PlayerPrefs.SetFloat("classic_1_"+i+"_3_time",35);
			PlayerPrefs.SetString("classic_1_"+i+"_3_name","COM");
			PlayerPrefs.SetFloat("classic_1_"+i+"_4_time",40);
			PlayerPrefs.SetString("classic_1_"+i+"_4_name","COM");
			PlayerPrefs.SetFloat("classic_1_"+i+"_5_time",45);
			PlayerPrefs.SetString("classic_1_"+i+"_5_name","COM");
		}
		for (i=0; i<ModerateListLength; i++) {
			PlayerPrefs.SetFloat("classic_2_"+i+"_1_time",30);
			PlayerPrefs.SetString("classic_2_"+i+"_1_name","COM");
			PlayerPrefs.SetFloat("classic_2_"+i+"_2_time",35);
			PlayerPrefs.SetString("classic_2_"+i+"_2_name","COM");
			PlayerPrefs.SetFloat("classic_2_"+i+"_3_time",40);
			PlayerPrefs.SetString("classic_2_"+i+"_3_name","COM");
			PlayerPrefs.SetFloat("classic_2_"+i+"_4_time",50);
			PlayerPrefs.SetString("classic_2_"+i+"_4_name","COM");
			PlayerPrefs.SetFloat("classic_2_"+i+"_5_time",60);
			PlayerPrefs.SetString("classic_2_"+i+"_5_name","COM");
		}
		for (i=0; i<ChallengingListLength; i++) {
			PlayerPrefs.SetFloat("classic_3_"+i+"_1_time",45);
			PlayerPrefs.SetString("classic_3_"+i+"_1_name","COM");
			PlayerPrefs.SetFloat("classic_3_"+i+"_2_time",50);
			PlayerPrefs.SetString("classic_3_"+i+"_2_name","COM");
			PlayerPrefs.SetFloat("classic_3_"+i+"_3_time",60);
			PlayerPrefs.SetString("classic_3_"+i+"_3_name","COM");
			PlayerPrefs.SetFloat("classic_3_"+i+"_4_time",70);
			PlayerPrefs.SetString("classic_3_"+i+"_4_name","COM");
			PlayerPrefs.SetFloat("classic_3_"+i+"_5_time",80);
			PlayerPrefs.SetString("classic_3_"+i+"_5_name","COM");
		}
		for (i=0; i<InsaneListLength; i++) {
			PlayerPrefs.SetFloat("classic_4_"+i+"_1_time",105);
			PlayerPrefs.SetString("classic_4_"+i+"_1_name","COM");
			PlayerPrefs.SetFloat("classic_4_"+i+"_2_time",120);
			PlayerPrefs.SetString("classic_4_"+i+"_2_name","COM");
			PlayerPrefs.SetFloat("classic_4_"+i+"_3_time",150);
			PlayerPrefs.SetString("classic_4_"+i+"_3_name","COM");
			PlayerPrefs.SetFloat("classic_4_"+i+"_4_time",180);
			PlayerPrefs.SetString("classic_4_"+i+"_4_name","COM");
			PlayerPrefs.SetFloat("classic_4_"+i+"_5_time",240);
			PlayerPrefs.SetString("classic_4_"+i+"_5_name","COM");
		}
		for (i=0; i<DiabolicalListLength; i++) {
			PlayerPrefs.SetFloat("classic_5_"+i+"_1_time",300);
			PlayerPrefs.SetString("classic_5_"+i+"_1_name","COM");
			PlayerPrefs.SetFloat("classic_5_"+i+"_2_time",330);
			PlayerPrefs.SetString("classic_5_"+i+"_2_name","COM");
			PlayerPrefs.SetFloat("classic_5_"+i+"_3_time",390);
			PlayerPrefs.SetString("classic_5_"+i+"_3_name","COM");
			PlayerPrefs.SetFloat("classic_5_"+i+"_4_time",410);
			PlayerPrefs.SetString("classic_5_"+i+"_4_name","COM");
			PlayerPrefs.SetFloat("classic_5_"+i+"_5_time",540);
			PlayerPrefs.SetString("classic_5_"+i+"_5_name","COM");
		}
	}
	
	/// <summary>
	/// LevelList hands each skill's level list here; every level in it gets that skill's default
	/// times and "COM" names, as ClearHighScores writes them.
	/// </summary>
	public void OnClearGentleHighScores(UnityScript.Lang.Array levels) { ClearSkillScores("1", levels, 25, 30, 35, 40, 45); }
	public void OnClearModerateHighScores(UnityScript.Lang.Array levels) { ClearSkillScores("2", levels, 30, 35, 40, 50, 60); }
	public void OnClearChallengingHighScores(UnityScript.Lang.Array levels) { ClearSkillScores("3", levels, 45, 50, 60, 70, 80); }
	public void OnClearInsaneHighScores(UnityScript.Lang.Array levels) { ClearSkillScores("4", levels, 105, 120, 150, 180, 240); }
	public void OnClearDiabolicalHighScores(UnityScript.Lang.Array levels) { ClearSkillScores("5", levels, 300, 330, 390, 410, 540); }
	
	/// <summary>
	/// Only the count of levels is used. times is read at slot-1, so callers must pass five values,
	/// and each caller here passes exactly five.
	/// </summary>
	void ClearSkillScores(string skill, UnityScript.Lang.Array levels, params float[] times) {
		for (i=0; i<levels.length; i++) {
			for (int slot=1; slot<=5; slot++) {
				PlayerPrefs.SetFloat("classic_"+skill+"_"+i+"_"+slot+"_time",times[slot-1]);
				PlayerPrefs.SetString("classic_"+skill+"_"+i+"_"+slot+"_name","COM");
			}
		}
	}
	
	public void Update() {
	}
	
	public void SetTheme (string theme) {
		currentTheme = theme;
		print("Theme "+currentTheme);
	}
	
	public void SetSkill (string skill) {
		currentSkill = skill;
		print("Skill "+currentSkill);
	}
	
	public void SetLevel (int level) {
		currentLevel = level;
		print("Level "+currentLevel);
	}
	
	/// <summary>
	/// Runs after each scene load with that scene's build index. On the loading scene it hides the
	/// cursor and loads the maze scene for the stored state, ending in _1P or _2P. Indices of 11
	/// and above play the level-start sound.
	/// </summary>
	public void OnLevelWasLoaded (int level) {
		abortMenu.SetActiveRecursively(false);
		
		if (level == loadingScreenIndex) {
			print("Loading . . .");
			Screen.showCursor = false;
			if (numberOfPlayers == 1) {
				Application.LoadLevel(currentTheme+"_"+currentSkill+"_"+currentLevel+"_1P");
			}
			if (numberOfPlayers == 2) {
				Application.LoadLevel(currentTheme+"_"+currentSkill+"_"+currentLevel+"_2P");
			}
		}
		else if (level >= 11) {
			guiAudioController.SendMessage("PlayGUILevelStart");
		}
	}
	
	/// <summary>
	/// An empty theme keeps the current one, and the level always resets to 0.
	/// </summary>
	public void OnLoadSkillSelect (string theme) {
		if (theme != "") { currentTheme = theme; }
		SetLevel(0);
		Application.LoadLevel(currentTheme+"_SkillSelect");

	}
	/// <summary>
	/// A skill of 0 keeps the current skill; AbortLevel relies on this.
	/// </summary>
	public void OnLoadLevelSelect (int skill) {
		if (skill != 0) { SetSkill(skill.ToString()); }
		Application.LoadLevel(currentTheme+"_"+currentSkill+"_LevelSelect");
	}
	
	/// <summary>
	/// The player count must be set before the loading scene appears, because OnLevelWasLoaded
	/// reads it there.
	/// </summary>
	public void OnLoadSinglePlayer () {
		numberOfPlayers = 1;
		Application.LoadLevel(currentTheme+"_Loading");
	}
	public void OnLoadTwoPlayer () {
		numberOfPlayers = 2;
		Application.LoadLevel(currentTheme+"_Loading");
	}

	/// <summary>
	/// Expects a Timer and a Control in the scene, because their results are used without a null
	/// check. Control2p is optional and is tested through Unity's object-to-bool conversion.
	/// </summary>
	public void OnGoalReached () {
		hitEnterPrompt.SetActiveRecursively(true);
		foreach (Ball ball in FindObjectsOfType(typeof(Ball))) {
			ball.SendMessage("PauseBall");
		}
		Timer timer = (Timer)FindObjectOfType(typeof(Timer));
		timer.SendMessage("PauseTimer");
		Control control = (Control)FindObjectOfType(typeof(Control));
		control.SendMessage("Pause");
		Control2p control2 = (Control2p)FindObjectOfType(typeof(Control2p));
		if (control2) { control2.SendMessage("Pause"); }
	}
	
	/// <summary>
	/// The winner is stored for GiveMeHighScorePos to report on the completion screen.
	/// </summary>
	public void OnGoalEnterHit (int player) {
		hitEnterPrompt.SetActiveRecursively(false);
		Screen.showCursor = true;
		winningPlayer = player;
		Application.LoadLevel(currentTheme+"_MazeComplete");
	}
	
	/// <summary>
	/// Inserts the time into the sorted top five by carrying the displaced entry down a slot. From
	/// 25, 30, 35, 40, 45, a time of 32 takes slot 3 with an empty name, 35 and 40 move down and 45
	/// drops off. Only a strictly smaller time displaces an entry, so ties keep the older entry.
	/// All five slots are written back even when nothing changed, and a missing key reads as 0,
	/// which no non-negative time beats.
	/// </summary>
	public void CheckForHighScore (float playerTime) {
		float carriedTime = playerTime;
		player1Time = playerTime;
		float displacedTime;
		string displacedName;
		// The new entry's name stays empty until SaveInitials fills it.
		string carriedName = "";
		
		float currentTime1 = PlayerPrefs.GetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_1_time");
		float currentTime2 = PlayerPrefs.GetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_2_time");
		float currentTime3 = PlayerPrefs.GetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_3_time");
		float currentTime4 = PlayerPrefs.GetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_4_time");
		float currentTime5 = PlayerPrefs.GetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_5_time");
		
		string currentHolder1 = PlayerPrefs.GetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_1_name");
		string currentHolder2 = PlayerPrefs.GetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_2_name");
		string currentHolder3 = PlayerPrefs.GetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_3_name");
		string currentHolder4 = PlayerPrefs.GetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_4_name");
		string currentHolder5 = PlayerPrefs.GetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_5_name");
		
		newHighScore = 0;
		if (carriedTime < currentTime1) {
			displacedTime = currentTime1;
			currentTime1 = carriedTime;
			carriedTime = displacedTime;
			displacedName = currentHolder1;
			currentHolder1 = carriedName;
			carriedName = displacedName;
			// Only the first slot taken is recorded, because later slots only receive displaced
			// entries.
			if (newHighScore == 0) { newHighScore = 1; }
		}
		PlayerPrefs.SetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_1_time",currentTime1);
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_1_name",currentHolder1);
		if (carriedTime < currentTime2) {
			displacedTime = currentTime2;
			currentTime2 = carriedTime;
			carriedTime = displacedTime;
			displacedName = currentHolder2;
			currentHolder2 = carriedName;
			carriedName = displacedName;
			if (newHighScore == 0) { newHighScore = 2; }
		}
		PlayerPrefs.SetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_2_time",currentTime2);
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_2_name",currentHolder2);
		if (carriedTime < currentTime3) {
			displacedTime = currentTime3;
			currentTime3 = carriedTime;
			carriedTime = displacedTime;
			displacedName = currentHolder3;
			currentHolder3 = carriedName;
			carriedName = displacedName;
			if (newHighScore == 0) { newHighScore = 3; }
		}
		PlayerPrefs.SetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_3_time",currentTime3);
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_3_name",currentHolder3);
		if (carriedTime < currentTime4) {
			displacedTime = currentTime4;
			currentTime4 = carriedTime;
			carriedTime = displacedTime;
			displacedName = currentHolder4;
			currentHolder4 = carriedName;
			carriedName = displacedName;
			if (newHighScore == 0) { newHighScore = 4; }
		}
		PlayerPrefs.SetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_4_time",currentTime4);
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_4_name",currentHolder4);
		if (carriedTime < currentTime5) {
			displacedTime = currentTime5;
			currentTime5 = carriedTime;
			carriedTime = displacedTime;
			displacedName = currentHolder5;
			currentHolder5 = carriedName;
			carriedName = displacedName;
			if (newHighScore == 0) { newHighScore = 5; }
		}
		PlayerPrefs.SetFloat(currentTheme+"_"+currentSkill+"_"+currentLevel+"_5_time",currentTime5);
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_5_name",currentHolder5);
		
		if (newHighScore != 0) { print("New High Score: "+playerTime+"!"); }

	}
	
	/// <summary>
	/// Reports the slot taken and the winner; both come from the most recent CheckForHighScore and
	/// OnGoalEnterHit.
	/// </summary>
	public void GiveMeHighScorePos (HighScoreController controller) {
		print(winningPlayer);
		controller.SendMessage("OnHereIsHighScorePos",newHighScore);
		controller.SendMessage("OnHereIsWhoWon",winningPlayer);
	}
	
	/// <summary>
	/// Writes to the slot recorded by CheckForHighScore; when that is 0, the key ends in _0_name,
	/// outside the five slots read elsewhere.
	/// </summary>
	public void SaveInitials (string initials) {
		PlayerPrefs.SetString(currentTheme+"_"+currentSkill+"_"+currentLevel+"_"+newHighScore+"_name", initials);
	}
	
	public void GiveMeMyTime (YourTime yourTime) {
		yourTime.SendMessage("OnHereIsYourTime",player1Time);
	}
	
	/// <summary>
	/// Shows the confirmation menu; the times are only cleared once OnGoAheadAndClearTimes runs.
	/// </summary>
	public void OnClearTimes () {
		clearTimesMenu.SetActiveRecursively(true);
		guiAudioController.SendMessage("PlayGUIPause");
	}
	public void OnCancelClearTimes () {
		clearTimesMenu.SetActiveRecursively(false);
	}
	public void OnGoAheadAndClearTimes () {
		ClearHighScores();
		clearTimesMenu.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Shows the cursor and abort menu and pauses the balls, the timer and any two-player control.
	/// </summary>
	public void OnLoadAbortMenu () {
		Screen.showCursor = true;
		abortMenu.SetActiveRecursively(true);
		guiAudioController.SendMessage("PlayGUIPause");
		foreach (Ball ball in FindObjectsOfType(typeof(Ball))) {
			ball.SendMessage("PauseBall");
		}
		Timer timer = (Timer)FindObjectOfType(typeof(Timer));
		timer.SendMessage("PauseTimer");
		Control2p control2 = (Control2p)FindObjectOfType(typeof(Control2p));
		if (control2) { control2.SendMessage("Pause"); }
	}
	
	/// <summary>
	/// Hides the cursor and abort menu, then resumes the balls, the timer, Control and any
	/// Control2p, so a Timer and a Control must exist.
	/// </summary>
	public void UnPause() {
		Screen.showCursor = false;
		abortMenu.SetActiveRecursively(false);
		foreach (Ball ball in FindObjectsOfType(typeof(Ball))) {
			ball.SendMessage("UnPauseBall");
		}
		Timer timer = (Timer)FindObjectOfType(typeof(Timer));
		timer.SendMessage("UnPauseTimer");
		Control control = (Control)FindObjectOfType(typeof(Control));
		control.SendMessage("UnPause");
		
		Control2p control2 = (Control2p)FindObjectOfType(typeof(Control2p));
		if (control2) { control2.SendMessage("UnPause"); }
	}
	
	/// <summary>
	/// Restores normal time, then returns to the current skill's level select, because 0 keeps
	/// currentSkill.
	/// </summary>
	public void AbortLevel() {
		Time.timeScale = 1.0f;
		OnLoadLevelSelect(0);
	}
	
	/// <summary>
	/// Expects a HighScoreTable2 in the scene; it receives currentLevel.
	/// </summary>
	public void OnUpdateHSTableLevel() {
		HighScoreTable2 table = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		print("Should be updating HS Table...");
		table.SendMessage("OnUpdateHighScoresTable",currentLevel);
	}
	
	/// <summary>
	/// Wraps past the last level: with 10 Gentle levels, level 9 gives 10, which is not below 10,
	/// so the level becomes 0. A skill string outside "1" to "5" never wraps.
	/// </summary>
	public void OnNextLevelInfo() {
		int temp = currentLevel + 1;
		if ((currentSkill == "1") && (temp >= GentleListLength)) { temp = 0; }
		if ((currentSkill == "2") && (temp >= ModerateListLength)) { temp = 0; }
		if ((currentSkill == "3") && (temp >= ChallengingListLength)) { temp = 0; }
		if ((currentSkill == "4") && (temp >= InsaneListLength)) { temp = 0; }
		if ((currentSkill == "5") && (temp >= DiabolicalListLength)) { temp = 0; }
		SetLevel(temp);
	}
	/// <summary>
	/// Wraps below zero: level 0 gives -1, which becomes the skill's length minus 1, so 9 for 10
	/// levels.
	/// </summary>
	public void OnPrevLevelInfo() {
		int temp = currentLevel - 1;
		if ((currentSkill == "1") && (temp < 0)) { temp = GentleListLength - 1; }
		if ((currentSkill == "2") && (temp < 0)) { temp = ModerateListLength - 1; }
		if ((currentSkill == "3") && (temp < 0)) { temp = ChallengingListLength - 1; }
		if ((currentSkill == "4") && (temp < 0)) { temp = InsaneListLength - 1; }
		if ((currentSkill == "5") && (temp < 0)) { temp = DiabolicalListLength - 1; }
		SetLevel(temp);
	}
	
	/// <summary>
	/// Must run before anything that uses guiAudioController or the level counts. It keeps the
	/// overlays, music and this object across scene loads, hides the overlays and finds the
	/// GUIAudio and LevelList objects.
	/// </summary>
	public void Main() {
		DontDestroyOnLoad(abortMenu);
		DontDestroyOnLoad(clearTimesMenu);
		DontDestroyOnLoad(hitEnterPrompt);
		DontDestroyOnLoad(music);
		DontDestroyOnLoad(this);
		abortMenu.SetActiveRecursively(false);
		clearTimesMenu.SetActiveRecursively(false);
		hitEnterPrompt.SetActiveRecursively(false);
		guiAudioController = (GUIAudio)FindObjectOfType(typeof(GUIAudio));
		levelList = (LevelList)FindObjectOfType(typeof(LevelList));
		// Passes this object so LevelList can answer through OnGentleLength and the other length
		// callbacks.
		levelList.SendMessage("GetGentleLength",this);
		levelList.SendMessage("GetModerateLength",this);
		levelList.SendMessage("GetChallengingLength",this);
		levelList.SendMessage("GetInsaneLength",this);
		levelList.SendMessage("GetDiabolicalLength",this);

		
		// playCheck is 1 only when the stored playCount is 0 or missing. It is saved back as the
		// new playCount, so later runs see a count above 1.
		playCheck = PlayerPrefs.GetInt("playCount",0);
		playCheck = playCheck + 1;
		PlayerPrefs.SetInt("playCount",playCheck);
	}

}
