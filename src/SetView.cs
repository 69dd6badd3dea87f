/*
 * Settings panel backed by SetManager: its buttons flip the saved mute and mirror flags and
 * refresh the labels, and its dropdowns store the chosen control and camera types. ShowSeting
 * opens the panel and loads the saved values into the labels and dropdowns.
 */
using UnityEngine;
using UnityEngine.UI;

// The garage's settings panel.
public class SetView : PanelBase<SetView>
{
	public Button btnSound;

	public Button btnMirrors;

	public Button btnClose;

	public Text txtSound;

	public Text txtMirrors;

	public Dropdown dropControl;

	public Dropdown dropCamera;

	public override void Awake()
	{
		base.Awake();
		// A fresh event drops any listeners already on the dropdown, so only this panel's handler
		// runs on a change.
		dropControl.onValueChanged = new Dropdown.DropdownEvent();
		dropControl.onValueChanged.AddListener(DropControlChange);
		dropCamera.onValueChanged = new Dropdown.DropdownEvent();
		dropCamera.onValueChanged.AddListener(DropCameraChange);
		RegisterBtn(btnSound, OnBtnSoundClick);
		RegisterBtn(btnMirrors, OnBtnMirrorsClick);
		RegisterBtn(btnClose, OnBtnCloseClick);
	}

	public void ShowSeting()
	{
		UIGameObject.SetActive(true);
		UpdateTexts();
		// When the value differs, the dropdown fires onValueChanged, which writes the same value
		// back to SetManager.
		dropControl.value = SetManager.Instance.ControlType;
		dropCamera.value = SetManager.Instance.CameraType;
	}

	private void UpdateTexts()
	{
		// Muted shows "Off", as in PauseView.
		txtSound.text = SetManager.Instance.SoundMute ? "Off" : "On";
		txtMirrors.text = SetManager.Instance.UseMirrors ? "On" : "Off";
	}

	private void OnBtnSoundClick()
	{
		SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
		UpdateTexts();
	}

	// The race applies the mirrors (GameMgr.InitPlayer).
	private void OnBtnMirrorsClick()
	{
		SoundManager.Instance.PlayAudio("click");
		SetManager.Instance.UseMirrors = !SetManager.Instance.UseMirrors;
		UpdateTexts();
	}

	private void OnBtnCloseClick()
	{
		SoundManager.Instance.PlayAudio("click");
		UIGameObject.SetActive(false);
	}

	private void DropControlChange(int i)
	{
		SetManager.Instance.ControlType = i;
	}

	private void DropCameraChange(int i)
	{
		SetManager.Instance.CameraType = i;
	}
}
