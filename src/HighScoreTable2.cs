/*
 * Fills a five-row high-score table for one theme, skill and level. Main calls FirstUpdate, which
 * asks the MainController for the level. OnUpdateHighScoresTable then asks the LevelList for that
 * level's name under the current skill, and reads each rank's time and name from PlayerPrefs into
 * the table's children. OnUpdateLevelName writes a received name into the levelName label.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HighScoreTable2 : MonoBehaviour
{
	public Transform highScoreTable;

	public Transform levelName;

	public string theme;

	public string skill;

	private string prefKey;

	private Transform timeGui;

	private Transform nameGui;

	public void FirstUpdate()
	{
		MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
		mainController.SendMessage("OnUpdateHSTableLevel");
	}

	public void OnUpdateHighScoresTable(int level)
	{
		LevelList levelList = (LevelList)UnityEngine.Object.FindObjectOfType(typeof(LevelList));
		// skill holds "1" to "5". Any other value sends no name request, but the table still
		// fills.
		if (skill == "1")
		{
			levelList.SendMessage("OnSendGentleLevelName", level);
		}
		if (skill == "2")
		{
			levelList.SendMessage("OnSendModerateLevelName", level);
		}
		if (skill == "3")
		{
			levelList.SendMessage("OnSendChallengingLevelName", level);
		}
		if (skill == "4")
		{
			levelList.SendMessage("OnSendInsaneLevelName", level);
		}
		if (skill == "5")
		{
			levelList.SendMessage("OnSendDiabolicalLevelName", level);
		}
		for (int i = 1; i <= 5; i++)
		{
			// The key is theme_skill_level_rank: theme "A", skill "2", level 3 and rank 1 give
			// "A_2_3_1". Then "_time" or "_name" is appended to it.
			prefKey = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(theme, "_"), skill), "_"), level.ToString()), "_"), i.ToString());
			timeGui = highScoreTable.FindChild(RuntimeServices.op_Addition("Time", i.ToString()));
			// Rows are children named Time1..Time5 and Name1..Name5; if a child is missing, that
			// cell is skipped.
			if (timeGui)
			{
				timeGui.guiText.text = FormatTime(PlayerPrefs.GetFloat(RuntimeServices.op_Addition(prefKey, "_time")));
			}
			nameGui = highScoreTable.FindChild(RuntimeServices.op_Addition("Name", i.ToString()));
			if (nameGui)
			{
				nameGui.guiText.text = PlayerPrefs.GetString(RuntimeServices.op_Addition(prefKey, "_name"));
			}
		}
	}

	/// <summary>
	/// Uses the same mm:ss.t formatting as BestTime.FormatTime: 65.2 s gives 652 tenths, printed as
	/// "01:05.2". An unset slot reads as 0 and shows "00:00.0".
	/// </summary>
	public string FormatTime(object time)
	{
		float tenthsTotal = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", time, 10));
		int totalSeconds = (int)(tenthsTotal / 10f);
		int minutes = totalSeconds / 60;
		int seconds = totalSeconds % 60;
		int tenths = (int)tenthsTotal;
		tenths %= 10;
		string text;
		if (minutes < 10)
		{
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", minutes.ToString()), ":");
		}
		else
		{
			text = RuntimeServices.op_Addition(minutes.ToString(), ":");
		}
		if (seconds < 10)
		{
			text = RuntimeServices.op_Addition(text, "0");
		}
		text = RuntimeServices.op_Addition(text, seconds.ToString());
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, "."), tenths.ToString());
		return text;
	}

	public void OnUpdateLevelName(string name)
	{
		levelName.guiText.text = name;
	}

	public void Main()
	{
		FirstUpdate();
	}
}
