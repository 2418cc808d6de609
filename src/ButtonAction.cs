/*
 * Makes a text label act as a menu button. Hovering tints it red and plays the rollover sound. A
 * click plays a sound and sends the action string as a message name to the MainController.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonAction : MonoBehaviour
{
	public string action = "The name of the action";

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
		// An AudioSource on this object marks it as a cancel button, so it gets the cancel sound
		// instead of the accept sound.
		if (audio)
		{
			guiAudioController.SendMessage("PlayGUICancelButton");
		}
		else
		{
			guiAudioController.SendMessage("PlayGUIButton");
		}
		MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
		mainController.SendMessage(action);
	}

	public void Main()
	{
		guiAudioController = (GUIAudio)UnityEngine.Object.FindObjectOfType(typeof(GUIAudio));
	}
}
