/*
 * On waking, sends MainController the GiveMeMyTime message with itself attached. Whatever time
 * OnHereIsYourTime later receives is shown in this object's GUI text.
 */
using UnityEngine;

[System.Serializable]
public class YourTime : MonoBehaviour
{
	public void Awake()
	{
		MainController main = (MainController)GameObject.FindObjectOfType(typeof(MainController));
		main.SendMessage("GiveMeMyTime", this);
	}

	public void OnHereIsYourTime(float time)
	{
		guiText.text = FormatTime(time);
	}

	public string FormatTime(object time)
    {
        // Uses the same steps as Timer's formatter. For 125.06 seconds this gives 1250.6 tenths, 2
        // minutes, 5 seconds and tenth 0, so the text is 02:05.0.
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
        text = text + "." + tenths;

        return text;
    }
}
