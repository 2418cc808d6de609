/*
 * Tilts the board from player input. The first key press starts the Timer once. While playingGame
 * is set, the horizontal axis rolls this transform about z and the vertical axis pitches the
 * playfield about x, both clamped to maxAngle. Give Up stops play and asks the MainController for
 * the abort menu. Pause and UnPause take effect only after the timer has started.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Control : MonoBehaviour
{
	public int moveSpeed = 150;

	public int maxAngle = 15;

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
			playingGame = false;
			MainController mainController = (MainController)UnityEngine.Object.FindObjectOfType(typeof(MainController));
			mainController.SendMessage("OnLoadAbortMenu");
		}
		// Gives degrees per frame: a full axis at moveSpeed 150 with a 0.02 s frame turns 3
		// degrees.
		float horizontalTilt = Input.GetAxis("Horizontal Tilt") * moveSpeed * Time.deltaTime;
		float verticalTilt = Input.GetAxis("Vertical Tilt") * moveSpeed * Time.deltaTime;
		transform.Rotate(0, 0, horizontalTilt);
		playfield.Rotate(verticalTilt * -1f, 0, 0);
		// Euler angles read back in 0..360, so a tilt of -20 reads as 340. With maxAngle 15, a
		// reading of 20 clamps to 15 and 340 clamps to 345.
		if (transform.localEulerAngles.z > maxAngle && transform.localEulerAngles.z < 180f)
		{
			Vector3 rollAngles = transform.localEulerAngles;
			rollAngles.z = maxAngle;
			transform.localEulerAngles = rollAngles;
		}
		if (transform.localEulerAngles.z < 360 - maxAngle && transform.localEulerAngles.z > 180f)
		{
			Vector3 rollAngles = transform.localEulerAngles;
			rollAngles.z = 360 - maxAngle;
			transform.localEulerAngles = rollAngles;
		}
		if (playfield.localEulerAngles.x > maxAngle && playfield.localEulerAngles.x < 180f)
		{
			Vector3 pitchAngles = playfield.localEulerAngles;
			pitchAngles.x = maxAngle;
			playfield.localEulerAngles = pitchAngles;
		}
		if (!(playfield.localEulerAngles.x < 360 - maxAngle) || !(playfield.localEulerAngles.x > 180f))
		{
			return;
		}
		Vector3 clampedPitch = playfield.localEulerAngles;
		clampedPitch.x = 360 - maxAngle;
		playfield.localEulerAngles = clampedPitch;
	}

	public void Pause()
	{
		if (timeStarted)
		{
			playingGame = false;
		}
	}

	public void UnPause()
	{
		if (timeStarted)
		{
			playingGame = true;
		}
	}

	public void Main()
	{
	}
}
