using UnityEngine;

/// <summary>
/// The engine sound: its pitch follows the speed of the LineCarControl on the same object.
/// </summary>
public class LineCarAudio : MonoBehaviour
{
	public AudioSource source;

	private LineCarControl car;

	private void Awake()
	{
		car = GetComponent<LineCarControl>();
	}

	private void Start()
	{
		// Only the racing car sounds, not the garage's preview.
		if (GameMgr.Instance.lineCarControl == car)
		{
			source.Play();
		}
	}

	private void Update()
	{
		source.pitch = 0.6f + car.CurrentSpeed / Mathf.Max(car.MaxSpeed, 1f);
	}
}
