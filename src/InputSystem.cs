using UnityEngine;

/// <summary>
/// Passes the race controls (GameView's buttons or tilt) to the car.
/// </summary>
public class InputSystem : MonoBehaviour
{
	public static InputSystem Instance;

	public LineCarControl lineCarControl;

	public bool left;

	public bool right;

	private int controlType;

	private void Awake()
	{
		Instance = this;
	}

	public void Accel(bool b)
	{
		lineCarControl.accel = b;
	}

	public void Brake(bool b)
	{
		lineCarControl.brake = b;
		GameMgr.Instance.SetCarRearLight(b);
	}

	/// <summary>
	/// 0 tilt, 1 buttons, 2 wheel: shows that control set and hides the others.
	/// </summary>
	public void SwitchController(int type)
	{
		controlType = type;
		GameView view = PanelBase<GameView>.Instance;
		view.btnThrottleG.gameObject.SetActive(type == 0);
		view.btnBrakeG.gameObject.SetActive(type == 0);
		view.btnThrottleA.gameObject.SetActive(type == 1);
		view.btnBrakeA.gameObject.SetActive(type == 1);
		view.btnThrottleW.gameObject.SetActive(type == 2);
		view.btnBrakeW.gameObject.SetActive(type == 2);
		view.btnSteerLeft.gameObject.SetActive(type != 0);
		view.btnSteerRight.gameObject.SetActive(type != 0);
	}

	private void Update()
	{
		if (lineCarControl)
		{
			lineCarControl.steer = controlType == 0 ? Mathf.Clamp(Input.acceleration.x * 2f, -1f, 1f) : (right ? 1f : 0f) - (left ? 1f : 0f);
		}
	}
}
