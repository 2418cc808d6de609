/*
 * Shows the stored best time for one level as text. Main reads the float saved under the level
 * name plus "_1_time", and FormatTime turns those seconds into mm:ss.t.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BestTime : MonoBehaviour
{
	public string level = "";

	public string FormatTime(object time)
	{
		// Works in whole tenths: 75.37 s gives 753.7, which is 75 seconds, so 1 minute, 15 seconds
		// and tenth 3, printed as "01:15.3". Minutes of 10 or more are not zero-padded.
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

	public void Main()
	{
		guiText.text = FormatTime(PlayerPrefs.GetFloat(RuntimeServices.op_Addition(level, "_1_time")));
	}
}
