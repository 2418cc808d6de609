/*
 * Runs the initials entry after a finished maze. Awake asks the MainController for this score's
 * table position. OnHereIsHighScorePos receives that position: a non-zero value opens entry, and
 * zero shows the continue button with "COM". OnHereIsWhoWon sets the prompt wording. While entry
 * is open, Update reads typed characters each frame and sends the initials to SaveInitials on
 * Enter.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class HighScoreController : MonoBehaviour
{
	public GameObject highScorePrompt;

	public GUIText initials;

	public GameObject continueButton;

	public GUIText completionPrompt;

	public GUIText initialsPrompt;

	private bool isHighScore;

	private GUIAudio guiAudioController;

	public void Awake()
	{
		MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
		mainController.SendMessage("GiveMeHighScorePos", this);
		guiAudioController = (GUIAudio)UnityEngine.Object.FindObjectOfType(typeof(GUIAudio));
		// SendMessage is synchronous, so this check sees the position only if the MainController
		// replied inside the GiveMeHighScorePos call.
		if (isHighScore)
		{
			guiAudioController.SendMessage("PlayGUINewHighScore");
		}
	}

	public void Update()
	{
		if (!isHighScore)
		{
			return;
		}
		// Input.inputString holds this frame's typed characters, with backspace as '\b' and Enter
		// as '\n'.
		foreach (char character in Input.inputString)
		{
			if (character == '\b')
			{
				if (initials.text.Length != 0)
				{
					initials.text = initials.text.Substring(0, initials.text.Length - 1);
					guiAudioController.SendMessage("PlayGUIBackspace");
				}
				continue;
			}
			if (character == '\n')
			{
				initials.material.color = Color.white;
				if (initials.text == "")
				{
					initials.text = "???";
				}
				MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
				mainController.SendMessage("SaveInitials", initials.text);
				isHighScore = false;
				continueButton.SetActiveRecursively(true);
				continue;
			}
			// Caps initials at three characters: typing A, B, C, D leaves "ABC", and D plays no
			// keypress sound.
			if (initials.text.Length >= 3)
			{
				continue;
			}
			initials.text = RuntimeServices.op_Addition(initials.text, character);
			guiAudioController.SendMessage("PlayGUIKeypress");
		}
	}

	public void OnHereIsHighScorePos(int position)
	{
		if (position != 0)
		{
			isHighScore = true;
			highScorePrompt.SetActiveRecursively(true);
			continueButton.SetActiveRecursively(false);
			initials.material.color = Color.red;
			initials.text = "";
			print(RuntimeServices.op_Addition("Your score is in slot ", position.ToString()));
		}
		else
		{
			isHighScore = false;
			highScorePrompt.SetActiveRecursively(false);
			continueButton.SetActiveRecursively(true);
			initials.text = "COM";
			print("No High Score");
		}
	}

	public void OnHereIsWhoWon(int player)
	{
		print(player);
		// Players 1 and 2 get two-player wording; any other value, such as 0 from a single-player
		// goal, gets the solo wording.
		if (player == 1)
		{
			completionPrompt.text = "Player 1 won with a time of";
			initialsPrompt.text = "Enter P1 initials:      ";
		}
		else if (player == 2)
		{
			completionPrompt.text = "Player 2 won with a time of";
			initialsPrompt.text = "Enter P2 initials:      ";
		}
		else
		{
			completionPrompt.text = "You completed this maze in";
			initialsPrompt.text = "Enter your initials:    ";
		}
	}

	public void Main()
	{
	}
}
