using UnityEngine;

/// <summary>
/// The player's car. It drives only as GameMgr's car while the race is not over, so the garage's preview stays put.
/// Speeds are in km/h.
/// </summary>
public class LineCarControl : MonoBehaviour
{
	public float MaxSpeed;

	public float Brake;

	public float Acc;

	public float Fuel;

	public float CurrentSpeed;

	public int m_GearNum;

	public Camera backCamera;

	public Transform cameraFollow1;

	public Transform cameraFollow2;

	public Transform cameraFollow3;

	public Transform cameraContnier;

	public bool isMoto;

	public Rigidbody rigi;

	public Collider collider;

	public bool useFull;

	public GameObject fontLight;

	public GameObject flame;

	public GameObject rearLight;

	public AudioSource fullAudioSource;

	public LineCarAudio lineCarAudio;

	public GameObject Body;

	public float bodyRotationX;

	public float bodyRotationY;

	public float bodyRotationZ;

	public bool wheelControl;

	// Input, set by InputSystem.
	public bool accel;

	public bool brake;

	public float steer;

	private float roadX;

	private void Start()
	{
		roadX = transform.position.x;
	}

	private void Update()
	{
		if (GameMgr.Instance.lineCarControl != this || GameMgr.Instance.over)
		{
			return;
		}
		float dt = Time.deltaTime;
		// The nitro ends when its fuel does.
		if (useFull && Fuel <= 0f)
		{
			GameMgr.Instance.CarFull(false);
		}
		if (brake)
		{
			CurrentSpeed = Mathf.Max(CurrentSpeed - Brake * dt, 0f);
		}
		else if (CurrentSpeed > MaxSpeed)
		{
			CurrentSpeed = Mathf.Max(CurrentSpeed - 10f * dt, MaxSpeed);
		}
		else if (accel)
		{
			CurrentSpeed = Mathf.Min(CurrentSpeed + Acc * dt, MaxSpeed);
		}
		else
		{
			CurrentSpeed = Mathf.Max(CurrentSpeed - 3f * dt, 0f);
		}
		m_GearNum = Mathf.Clamp(Mathf.FloorToInt(CurrentSpeed / MaxSpeed * 6f), 0, 5);
		Vector3 pos = transform.position;
		pos.z += CurrentSpeed / 3.6f * dt;
		// Sideways up to 6 m/s, reached at 20 km/h: a standing car cannot slide across.
		pos.x = Mathf.Clamp(pos.x + steer * 6f * Mathf.Clamp01(CurrentSpeed / 20f) * dt, roadX - 6f, roadX + 6f);
		transform.position = pos;
		Body.transform.localEulerAngles = new Vector3(bodyRotationX * Mathf.Abs(steer), bodyRotationY * steer, bodyRotationZ * steer);
	}

	private void OnCollisionEnter(Collision c)
	{
		if (GameMgr.Instance.lineCarControl != this)
		{
			return;
		}
		// As a trigger it collides no more until GameMgr.CotinueGame undoes this.
		CurrentSpeed = 0f;
		rigi.isKinematic = true;
		collider.isTrigger = true;
		lineCarAudio.source.Stop();
		GameMgr.Instance.over = true;
		GameMgr.Instance.CarCollisionOver(c.gameObject);
	}
}
