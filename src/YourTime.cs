using UnityEngine;

[System.Serializable]
public class YourTime : MonoBehaviour
{
	public void Awake()
	{
		MainController main = (MainController)GameObject.FindObjectOfType(typeof(MainController));
		// MainController is expected to answer through OnHereIsYourTime. This throws if the scene
		// has no MainController.
		main.SendMessage("GiveMeMyTime", this);
	}

	public void OnHereIsYourTime(float time)
	{
		guiText.text = FormatTime(time);
	}

	public string FormatTime(object time)
    {
        // Gives the same "MM:SS.t" text as the race clock, e.g. 600 s gives "10:00.0". Past 99
        // minutes the first field just gets wider.
        var miliSec = System.Convert.ToSingle(time) * 10;
        var secDevide = (int)miliSec / 10;
        var hourDevide = secDevide / 60;
        var secMod = secDevide % 60;
        var miliSecMod = (int)(System.Convert.ToSingle(time) * 10 );
        miliSecMod = miliSecMod % 10;
        var formatedTime = "";
        if(hourDevide < 10)
        {
            formatedTime = "0" + hourDevide + ":";
        }else
        {
            formatedTime = hourDevide + ":";
        }

        if(secMod < 10)
        {
           formatedTime = formatedTime + "0";
        }
        formatedTime = formatedTime + secMod;
        formatedTime = formatedTime + "." + miliSecMod;

        return formatedTime;
    }
}
