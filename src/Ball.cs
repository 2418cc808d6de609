/*
 * Drives a physics ball that starts frozen, is released after waitTime, picks a sound for each
 * collision and returns to startPosition when it falls below deathAltitude. Awake and Respawn
 * freeze the rigidbody and rely on WaitToStart to free it. PauseBall stores the velocity that
 * UnPauseBall restores. The death sound goes through the GUIAudio controller found in Main; other
 * sounds use the ball's own AudioSource.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class Ball : MonoBehaviour
{
	public Vector3 startPosition = new Vector3(0, 0, 0);

	public int deathAltitude = 0;

	public AudioClip lightImpactSound;

	public AudioClip floorImpactSound;

	public AudioClip deathSound;

	public AudioClip rollingSound;

	private Vector3 pauseVelocity = new Vector3(0, 0, 0);

	private float waitTime = 0.5f;

	private GUIAudio guiAudioController;

	public void Awake()
	{
		rigidbody.isKinematic = true;
		StartCoroutine(WaitToStart());
	}

	public void Update()
	{
		if (transform.position.y < deathAltitude)
		{
			// Respawn moves the ball to startPosition within this call, which ends the condition
			// as long as startPosition is above deathAltitude.
			if (audio && deathSound)
			{
				audio.loop = false;
				if (guiAudioController)
				{
					guiAudioController.SendMessage("PlayGUIOneShot", deathSound);
				}
			}
			StartCoroutine(Respawn());
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		Vector3 verticalImpact = Vector3.Project(collision.relativeVelocity, Vector3.up);
		Vector3 normalImpact = Vector3.Project(collision.relativeVelocity, collision.contacts[0].normal);
		// Each contact plays one sound. A vertical speed of 0.3 or more plays the floor sound at
		// full volume; otherwise a speed along the contact normal above 0.1 plays the light sound
		// at 0.1; otherwise the rolling loop starts. Example: relative velocity (0, 0.5, 2) has
		// vertical part 0.5, so the floor sound plays.
		if (!(verticalImpact.magnitude < 0.3f))
		{
			if (audio && floorImpactSound)
			{
				audio.loop = false;
				audio.volume = 1f;
				audio.PlayOneShot(floorImpactSound);
			}
		}
		else if (normalImpact.magnitude > 0.1f)
		{
			if (audio && lightImpactSound)
			{
				audio.loop = false;
				audio.volume = 0.1f;
				audio.PlayOneShot(lightImpactSound);
			}
		}
		else if (audio && rollingSound)
		{
			audio.volume = 0f;
			audio.loop = true;
			if (audio.clip != rollingSound && !audio.isPlaying)
			{
				audio.clip = rollingSound;
				audio.Play();
			}
		}
	}

	public void OnCollisionStay()
	{
		if (audio.clip == rollingSound)
		{
			// Volume follows spin: an angular speed of 10 gives 10/20 = 0.5, clamped to 0..1, then
			// times 3 = 1.5.
			float rollVolume = rigidbody.angularVelocity.magnitude / 20;
			if (audio)
			{
				audio.volume = Mathf.Clamp(rollVolume, 0f, 1f) * 3;
			}
		}
	}

	public void OnCollisionExit()
	{
	}

	public void PauseBall()
	{
		pauseVelocity = rigidbody.velocity;
		rigidbody.velocity = new Vector3(0, 0, 0);
		rigidbody.isKinematic = true;
	}

	public void UnPauseBall()
	{
		rigidbody.isKinematic = false;
		rigidbody.velocity = pauseVelocity;
	}

	/// <summary>
	/// Holds the frozen ball for waitTime seconds, then lets it go.
	/// </summary>
	public IEnumerator WaitToStart()
	{
		yield return new WaitForSeconds(waitTime);
		rigidbody.isKinematic = false;
	}

	/// <summary>
	/// Puts the ball back at startPosition, stopped and frozen, at once; the returned WaitToStart
	/// lets it go again.
	/// </summary>
	public IEnumerator Respawn()
	{
		transform.position = startPosition;
		rigidbody.velocity = new Vector3(0, 0, 0);
		rigidbody.angularVelocity = new Vector3(0, 0, 0);
		rigidbody.isKinematic = true;
		return WaitToStart();
	}

	public void Main()
	{
		guiAudioController = (GUIAudio)UnityEngine.Object.FindObjectOfType(typeof(GUIAudio));
	}
}
