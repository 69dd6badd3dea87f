/*
 * Handles the race controls. Each hold button gets an EventTriggerListener whose press and release
 * both go to BtnAlways. BtnAlways routes by the button's GameObject name to the InputSystem
 * steering, brake and throttle inputs, or to UseFull. Horn, pause and camera are plain clicks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameView : PanelBase<GameView>
{
	public Button btnSteerLeft;

	public Button btnSteerRight;

	public Button btnFull;

	public Button btnBrakeW;

	public Button btnThrottleW;

	public Button btnBrakeG;

	public Button btnThrottleG;

	public Button btnThrottleA;

	public Button btnBrakeA;

	public Button btnHorn;

	public Button btnCamera;

	public Button btnPause;

	public Image imgFull;

	public override void Awake()
	{
		base.Awake();
		AddEventAlways(btnSteerLeft);
		AddEventAlways(btnSteerRight);
		AddEventAlways(btnFull);
		AddEventAlways(btnBrakeW);
		AddEventAlways(btnThrottleW);
		AddEventAlways(btnBrakeG);
		AddEventAlways(btnThrottleG);
		AddEventAlways(btnThrottleA);
		AddEventAlways(btnBrakeA);
		RegisterBtn(btnHorn, OnBtnHornClick);
		RegisterBtn(btnPause, OnBtnPauseClick);
		RegisterBtn(btnCamera, OnBtnCameraClick);
	}

	private void OnBtnHornClick()
	{
		GameMgr.Instance.CarHorn();
	}

	private void OnBtnPauseClick()
	{
		UIGameObject.SetActive(false);
		// Every AudioSource in the scene is disabled, not just paused, before GamePause receives
		// PauseView.ShowPanel as its callback.
		AudioSource[] audios = UnityEngine.Object.FindObjectsOfType<AudioSource>();
		for (int i = 0; i < audios.Length; i++)
		{
			audios[i].enabled = false;
		}
		GameManager.GamePause(PanelBase<PauseView>.Instance.ShowPanel);
	}

	private void OnBtnCameraClick()
	{
		SoundManager.Instance.PlayAudio("click");
		GameMgr.Instance.SetCameraParent();
	}

	/// <summary>
	/// Adds a new listener on each call, so it should run once per button, as Awake does.
	/// </summary>
	private void AddEventAlways(Button btn)
	{
		EventTriggerListener eventTriggerListener = btn.gameObject.AddComponent<EventTriggerListener>();
		eventTriggerListener.onDown = OnDownAlways;
		eventTriggerListener.onUp = OnUpAlways;
	}

	private void AddEventDown(Button btn)
	{
		EventTriggerListener eventTriggerListener = btn.gameObject.AddComponent<EventTriggerListener>();
		eventTriggerListener.onDown = OnDownOnly;
	}

	public void UpdateImgFull(float f)
	{
		// Scales a 0 to 10 value to the 0 to 1 fill range: 4 fills 0.4.
		imgFull.fillAmount = f * 0.1f;
	}

	private void UseFull(bool flag)
	{
		GameMgr.Instance.useFull = flag;
		GameMgr.Instance.CarFull(flag);
	}

	public void ShowPanel()
	{
		UIGameObject.SetActive(true);
		// Sets timeScale back to 1 so the game runs at normal speed whenever this view is shown.
		Time.timeScale = 1f;
	}

	public void HidePanel()
	{
		UIGameObject.SetActive(false);
	}

	private void BtnAlways(GameObject go, bool b)
	{
		// Routing depends on the exact GameObject names in the scene, so a renamed button silently
		// stops affecting input. A press passes true and a release passes false, so each input is
		// held for as long as the finger is down.
		switch (go.name)
		{
		case "btnSteerLeft":
			InputSystem.Instance.left = b;
			break;
		case "btnSteerRight":
			InputSystem.Instance.right = b;
			break;
		case "btnBrakeW":
		case "btnBrakeG":
		case "btnBrakeA1":
		case "btnBrakeA2":
			InputSystem.Instance.Brake(b);
			break;
		case "btnThrottleG":
		case "btnThrottleW":
		case "btnThrottleA":
			InputSystem.Instance.Accel(b);
			break;
		case "btnFull":
			UseFull(b);
			break;
		}
	}

	private void OnUpAlways(GameObject go)
	{
		BtnAlways(go, false);
	}

	private void OnDownAlways(GameObject go)
	{
		BtnAlways(go, true);
	}

	private void OnDownOnly(GameObject go)
	{
		switch (go.name)
		{
		}
	}
}
