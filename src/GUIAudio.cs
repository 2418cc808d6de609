/*
 * Plays interface sounds as one-shots on its own AudioSource. Other scripts reach it through
 * SendMessage with the method name as a string, so renaming a method breaks those callers without
 * a compile error. Main marks it to survive scene loads.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GUIAudio : MonoBehaviour
{
	public AudioClip rolloverSound;

	public AudioClip acceptSound;

	public AudioClip cancelSound;

	public AudioClip keypressSound;

	public AudioClip backspaceSound;

	public AudioClip newScoreSound;

	public AudioClip pauseSound;

	public AudioClip levelStartSound;

	/// <summary>
	/// Lets callers such as Ball play their own clip through this persistent source.
	/// </summary>
	public void PlayGUIOneShot(AudioClip clip)
	{
		audio.PlayOneShot(clip);
	}

	public void PlayGUIRollover()
	{
		audio.PlayOneShot(rolloverSound);
	}

	public void PlayGUIButton()
	{
		audio.PlayOneShot(acceptSound);
	}

	public void PlayGUICancelButton()
	{
		audio.PlayOneShot(cancelSound);
	}

	/// <summary>
	/// Plays the same clip as PlayGUICancelButton under a second message name.
	/// </summary>
	public void PlayGUICancel()
	{
		audio.PlayOneShot(cancelSound);
	}

	public void PlayGUIKeypress()
	{
		audio.PlayOneShot(keypressSound);
	}

	public void PlayGUIBackspace()
	{
		audio.PlayOneShot(backspaceSound);
	}

	public void PlayGUINewHighScore()
	{
		audio.PlayOneShot(newScoreSound);
	}

	public void PlayGUIPause()
	{
		audio.PlayOneShot(pauseSound);
	}

	public void PlayGUILevelStart()
	{
		audio.PlayOneShot(levelStartSound);
	}

	public void Update()
	{
	}

	public void Main()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
}
