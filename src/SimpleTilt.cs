/*
 * Tilts the board without angle limits. The first key press starts the Timer once. While
 * playingGame is set, the horizontal axis rotates this transform about x and the vertical axis
 * rotates the playfield about z. Give Up requests the abort menu but leaves playingGame set.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleTilt : MonoBehaviour
{
	public int moveSpeed = 150;

	public Transform playfield;

	public bool playingGame;

	private int horizAngle;

	private int vertAngle;

	private bool timeStarted;

	public void Update()
	{
		if (!timeStarted && Input.anyKeyDown)
		{
			Timer timer = (Timer)UnityEngine.Object.FindObjectOfType(typeof(Timer));
			timer.SendMessage("StartTimer");
			timeStarted = true;
		}
		if (!playingGame)
		{
			return;
		}
		if (Input.GetButtonDown("Give Up"))
		{
			MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
			mainController.SendMessage("OnLoadAbortMenu");
		}
		float horizontalTilt = Input.GetAxis("Horizontal Tilt") * moveSpeed * Time.deltaTime;
		float verticalTilt = Input.GetAxis("Vertical Tilt") * moveSpeed * Time.deltaTime;
		transform.Rotate(horizontalTilt, 0, 0);
		playfield.Rotate(0, 0, verticalTilt);
	}

	public void Main()
	{
	}
}
