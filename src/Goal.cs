/*
 * Ends a maze on the first trigger entry. It records the winner from the entering collider's tag,
 * spawns the firework, plays its sound and tells the Timer the maze is complete. After that,
 * Update reports the winner to the MainController every frame and sends it again when space is
 * pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class Goal : MonoBehaviour
{
	public GameObject firework;

	public string theme;

	public bool finished = false;

	private int winner;

	public void Update()
	{
		if (!finished)
		{
			return;
		}
		MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
		if (mainController)
		{
			mainController.SendMessage("OnGoalReached", winner);
		}
		if (Input.GetKeyDown("space"))
		{
			print("Moving on...");
			if (mainController)
			{
				mainController.SendMessage("OnGoalEnterHit", winner);
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (!finished)
		{
			finished = true;
			// Tag Player gives 0, Player1 gives 1 and Player2 gives 2; any other tag leaves winner
			// as it was.
			if (other.tag == "Player")
			{
				winner = 0;
			}
			if (other.tag == "Player1")
			{
				winner = 1;
			}
			if (other.tag == "Player2")
			{
				winner = 2;
			}
			if (firework)
			{
				UnityEngine.Object.Instantiate(firework, this.transform.position, this.transform.rotation);
			}
			if (audio)
			{
				audio.Play();
			}
			Timer timer = (Timer)UnityEngine.Object.FindObjectOfType(typeof(Timer));
			if (timer)
			{
				timer.SendMessage("OnMazeComplete");
			}
		}
	}

	public void Main()
	{
	}
}
