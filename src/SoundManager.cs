/*
 * PlayAudio fires one-shot effects on one source and PlayBGM sets a looping clip on the other,
 * both looking clips up by name in ResManager. Awake keeps the first instance alive and adds any
 * source not assigned.
 */
using UnityEngine;

// Music and effects. Lives in the Garage and stays across scene loads. Silence comes from
// AudioListener.volume (SetManager.SoundMute).
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource musicAudioCSource;

	public AudioSource effectAudioSource;

	private void Awake()
	{
		if (Instance)
		{
			Object.Destroy(gameObject);
			// Returning stops the copy from replacing Instance before it is destroyed.
			return;
		}
		Instance = this;
		Object.DontDestroyOnLoad(gameObject);
		if (!musicAudioCSource)
		{
			musicAudioCSource = gameObject.AddComponent<AudioSource>();
		}
		if (!effectAudioSource)
		{
			effectAudioSource = gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlayAudio(string name)
	{
		effectAudioSource.PlayOneShot(ResManager.Instance.GetAudio(name));
	}

	public void PlayBGM(string name)
	{
		musicAudioCSource.clip = ResManager.Instance.GetAudio(name);
		musicAudioCSource.loop = true;
		musicAudioCSource.Play();
	}
}
