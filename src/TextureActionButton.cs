/*
 * Image menu button. It swaps theObject to the over texture on hover and back to originalTex on
 * exit, and plays the rollover sound on hover. On click it plays the cancel or accept sound,
 * depending on whether it has its own AudioSource, then sends action to the MainController.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureActionButton : MonoBehaviour
{
	public string action = "The name of the action";

	public Texture over;

	public GUITexture theObject;

	public Texture originalTex;

	private GUIAudio guiAudioController;

	public void OnMouseEnter()
	{
		guiAudioController.SendMessage("PlayGUIRollover");
		theObject.texture = over;
	}

	public void OnMouseExit()
	{
		theObject.texture = originalTex;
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
		mainController.SendMessage(action);
	}

	public void Main()
	{
		guiAudioController = (GUIAudio)UnityEngine.Object.FindObjectOfType(typeof(GUIAudio));
	}
}
