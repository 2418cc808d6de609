/*
 * Second-player copy of the board tilt. It reads the "Horizontal Tilt 2" and "Vertical Tilt 2"
 * axes and clamps roll and pitch to maxAngle the same way. It does not start the timer or handle
 * Give Up, and Pause and UnPause set playingGame without any timer check.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Control2p : MonoBehaviour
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
		if (!playingGame)
		{
			return;
		}
		float horizontalTilt = Input.GetAxis("Horizontal Tilt 2") * moveSpeed * Time.deltaTime;
		float verticalTilt = Input.GetAxis("Vertical Tilt 2") * moveSpeed * Time.deltaTime;
		transform.Rotate(0, 0, horizontalTilt);
		playfield.Rotate(verticalTilt * -1f, 0, 0);
		// Readings over 180 stand for negative tilts, so the two checks per axis keep each angle
		// within 0..maxAngle or 360-maxAngle..360; with maxAngle 15 that means at most 15 or at
		// least 345.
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
		playingGame = false;
	}

	public void UnPause()
	{
		playingGame = true;
	}

	public void Main()
	{
	}
}
