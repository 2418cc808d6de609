/*
 * Holds five difficulty tiers of level names and answers requests by sending messages rather than
 * returning values. Length requests send a tier's count to the given controller, and clear
 * requests send that tier's whole list to it. Name requests find the scene's HighScoreTable2 and
 * send it one name picked by index.
 */
using UnityEngine;

[System.Serializable]
public class LevelList : MonoBehaviour {

	/// <summary>
	/// Three tiers start with one name each, while the Insane and Diabolical lists start empty, so
	/// their length messages report 0 until entries are added.
	/// </summary>
	public UnityScript.Lang.Array classic_GentleList = new UnityScript.Lang.Array("Spiral");
	public UnityScript.Lang.Array classic_ModerateList = new UnityScript.Lang.Array("Happy Days");
	public UnityScript.Lang.Array classic_ChallengingList = new UnityScript.Lang.Array("Bombay");
	public UnityScript.Lang.Array classic_InsaneList = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array classic_DiabolicalList = new UnityScript.Lang.Array();

	public void Update () {
	
	}
	
	/// <summary>
	/// The controller must handle OnGentleLength to get the count; the other four length methods
	/// follow the same pattern with their own message names.
	/// </summary>
	public void GetGentleLength( MainController controller ){
		
		controller.SendMessage("OnGentleLength", classic_GentleList.length);
	
	}
	
	public void GetModerateLength( MainController controller ){
		
		controller.SendMessage("OnModerateLength", classic_ModerateList.length);
	
	}
	
	public void GetChallengingLength( MainController controller ){
		
		controller.SendMessage("OnChallengingLength", classic_ChallengingList.length);
	
	}
	
	public void GetInsaneLength( MainController controller ){
		
		controller.SendMessage("OnInsaneLength", classic_InsaneList.length);
	
	}
	
	public void GetDiabolicalLength( MainController controller ){
		
		controller.SendMessage("OnDiabolicalLength", classic_DiabolicalList.length);
	
	}
	
	/// <summary>
	/// The message argument is the Gentle list itself rather than its length, and the other tiers'
	/// clear methods do the same.
	/// </summary>
	public void ClearGentleScores( MainController controller ){
		
		controller.SendMessage("OnClearGentleHighScores",classic_GentleList);
	
	}
	
	public void ClearModerateScores( MainController controller ){
		
		controller.SendMessage("OnClearModerateHighScores",classic_ModerateList);
	
	}
	
	public void ClearChallengingScores( MainController controller ){
		
		controller.SendMessage("OnClearChallengingHighScores",classic_ChallengingList);
	
	}
	
	public void ClearInsaneScores( MainController controller ){
		
		controller.SendMessage("OnClearInsaneHighScores",classic_InsaneList);
	
	}
	
	public void ClearDiabolicalScores( MainController controller ){
		
		controller.SendMessage("OnClearDiabolicalHighScores",classic_DiabolicalList);
	
	}
	
	public void OnSendGentleLevelName( int level ){
		// FindObjectOfType searches the loaded objects again on each call. The level argument is a
		// zero-based index into the Gentle list, so level 0 sends "Spiral" as the name.
		var highScoresTable = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		highScoresTable.SendMessage("OnUpdateLevelName",classic_GentleList[level]);
	}
	
	public void OnSendModerateLevelName( int level ){
		var highScoresTable = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		highScoresTable.SendMessage("OnUpdateLevelName",classic_ModerateList[level]);
	}
	
	public void OnSendChallengingLevelName( int level ){
		var highScoresTable = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		highScoresTable.SendMessage("OnUpdateLevelName",classic_ChallengingList[level]);
	}
	
	public void OnSendInsaneLevelName( int level ){
		var highScoresTable = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		highScoresTable.SendMessage("OnUpdateLevelName",classic_InsaneList[level]);
	}
	
	public void OnSendDiabolicalLevelName( int level ){
		var highScoresTable = (HighScoreTable2)FindObjectOfType(typeof(HighScoreTable2));
		highScoresTable.SendMessage("OnUpdateLevelName",classic_DiabolicalList[level]);
	}
	
	public void Main (){
		// Keeps this object alive across scene loads so the tier lists persist.
		DontDestroyOnLoad (this); 
	}
}
