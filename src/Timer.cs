/*
 * Measures elapsed time from StartTimer and shows it every frame as mm:ss.t in this object's GUI
 * text. It can be paused and resumed. OnMazeComplete stops it and sends the run time to
 * MainController for a high-score check.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
	private float startTime = 0f;
	private float elapsedTime = 0f;
	private float pauseTime = 0f;
	private bool timeStarted = false;

	public void Awake()
	{
		guiText.text = FormatTime(0.0f);
	}

	public void Update()
	{
		if(timeStarted)
		{
			elapsedTime = Time.time - startTime;
		}
		guiText.text = FormatTime(elapsedTime);
	}

	public string FormatTime(object time)
    {
        // For 75.37 seconds this gives 753.7 tenths, 75 whole seconds, 1 minute, 15 seconds and
        // tenth 3, so the text is 01:15.3.
        var tenthsTotal = System.Convert.ToSingle(time) * 10;
        var totalSeconds = (int)tenthsTotal / 10;
        var minutes = totalSeconds / 60;
        var seconds = totalSeconds % 60;
        var tenths = (int)tenthsTotal;
        tenths = tenths % 10;
        var text = "";
        if(minutes < 10)
        {
            text = "0" + minutes + ":";
        }else
        {
            text = minutes + ":";
        }

        if(seconds < 10)
        {
           text = text + "0";
        }
        text = text + seconds;
        text = text + "." +  tenths;

        return text;
    }

	public void StartTimer()
	{
		startTime = Time.time;
		timeStarted = true;
	}

	public void OnMazeComplete()
	{
		timeStarted = false;
		MainController main = (MainController)GameObject.FindObjectOfType(typeof(MainController));
		if(main)
		{
			main.SendMessage("CheckForHighScore", Time.time - startTime);
		}
	}

	public void PauseTimer()
	{
		if(timeStarted)
		{
			pauseTime = Time.time;
			timeStarted = false;
		}
	}

	public void UnPauseTimer()
	{
		// Resumes only once StartTimer has set a nonzero start time.
		if(startTime != 0)
		{
			// Moving the start forward by the paused span keeps the pause out of the elapsed time.
			startTime = startTime + (Time.time - pauseTime);
			timeStarted = true;
		}
		pauseTime = 0;
	}
}
