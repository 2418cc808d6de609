/*
 * Text menu button carrying a string argument. On hover it tints red and plays the rollover sound.
 * On click it plays the cancel sound if it has its own AudioSource, otherwise the accept sound,
 * then sends action with that string to the MainController.
 */
using System;
using UnityEngine;

[Serializable]
public class TextMenuStringButton : MonoBehaviour
{
	public string action = "The name of the action";

	public string argument;

	private GUIAudio guiAudioController;

	public void OnMouseEnter()
	{
		guiAudioController.SendMessage("PlayGUIRollover");
		guiText.material.color = Color.red;
	}

	public void OnMouseExit()
	{
		guiText.material.color = Color.white;
	}

	public void OnMouseDown()
	{
		if (audio)
		{
			guiAudioController.SendMessage("PlayGUICancelButton");
		}
		else
		{
			guiAudioController.SendMessage("PlayGUIButton");
		}
		MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
		mainController.SendMessage(action, argument);
	}

	public void Main()
	{
		guiAudioController = (GUIAudio)UnityEngine.Object.FindObjectOfType(typeof(GUIAudio));
	}
}
