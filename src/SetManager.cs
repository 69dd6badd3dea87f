/*
 * Each setting property reads or writes its own PlayerPrefs key on every access, falling back to a
 * default when the key is unset (mirrors on, sound on, camera 0, control 1). The constructor sets
 * Instance and applies the saved mute to AudioListener.volume; the SoundMute setter does the same
 * on each change.
 */
using System.Collections.Generic;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

// The saved settings.
public class SetManager
{
	public static SetManager Instance;

	public List<Camera> mirrorList = new List<Camera>();

	public SetManager()
	{
		Instance = this;
		AudioListener.volume = SoundMute ? 0f : 1f;
	}

	public bool UseMirrors
	{
		get
		{
			return PlayerPrefs.GetBool("SET_MIRRORS", true);
		}
		set
		{
			PlayerPrefs.SetBool("SET_MIRRORS", value);
		}
	}

	// Muted silences every sound of the game.
	public bool SoundMute
	{
		get
		{
			return PlayerPrefs.GetBool("SET_MUTE", false);
		}
		set
		{
			PlayerPrefs.SetBool("SET_MUTE", value);
			AudioListener.volume = value ? 0f : 1f;
		}
	}

	public int CameraType
	{
		get
		{
			return PlayerPrefs.GetInt("SET_CAMERA", 0);
		}
		set
		{
			PlayerPrefs.SetInt("SET_CAMERA", value);
		}
	}

	// 0 tilt, 1 buttons, 2 wheel.
	public int ControlType
	{
		get
		{
			return PlayerPrefs.GetInt("SET_CONTROL", 1);
		}
		set
		{
			PlayerPrefs.SetInt("SET_CONTROL", value);
		}
	}

	/// <summary>
	/// Switches only the cameras in mirrorList and leaves the saved UseMirrors value as it is.
	/// </summary>
	public void SetUseMirrors(bool b)
	{
		foreach (Camera camera in mirrorList)
		{
			camera.enabled = b;
		}
	}
}
