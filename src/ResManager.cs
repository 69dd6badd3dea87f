/*
 * Serves audio clips by name from a dictionary and loads one only on a miss; the constructor makes
 * the newest ResManager the shared Instance.
 */
using System.Collections.Generic;
using UnityEngine;

// Loads each sound of Resources/Sounds once and keeps it.
public class ResManager
{
	public static ResManager Instance;

	private Dictionary<string, AudioClip> audios = new Dictionary<string, AudioClip>();

	public ResManager()
	{
		Instance = this;
	}

	public AudioClip GetAudio(string name)
	{
		AudioClip clip;
		if (!audios.TryGetValue(name, out clip))
		{
			clip = Resources.Load<AudioClip>("Sounds/" + name);
			// Stored even when the load finds nothing, so a missing name is not looked up again.
			audios[name] = clip;
		}
		return clip;
	}
}
