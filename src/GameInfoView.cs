/*
 * Updates the in-race HUD: the speed text and needle, top speed, score and a high-speed indicator,
 * plus show and hide for the whole panel.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameInfoView : PanelBase<GameInfoView>
{
	public Text txtCurrentSpeed;

	public Text txtHighSpeed;

	public Text txtScore;

	public Text txtPassScore;

	public Text txtCurrentGear;

	public Text txtDis;

	public Text txtTime;

	public Image imgTime;

	public Image imgTimeBg;

	public Image imgSpeed;

	public Image imgIndic;

	public Image imgHighSpeed;

	public void ShowOrHideHighSpeed(bool b)
	{
		// Checks the current state first, so repeated calls with the same value skip SetActive.
		if (b)
		{
			if (!imgHighSpeed.gameObject.activeSelf)
			{
				imgHighSpeed.gameObject.SetActive(true);
			}
		}
		else if (imgHighSpeed.gameObject.activeSelf)
		{
			imgHighSpeed.gameObject.SetActive(false);
		}
	}

	public void UpdateHighSpeed(float f)
	{
		// Rounded to one decimal: 123.46 becomes 123.5.
		txtHighSpeed.text = Math.Round(f, 1).ToString();
	}

	public void UpdateScore(int score)
	{
		txtScore.text = score.ToString();
		// Turning the pass-score object off and on fires its enable handlers again, for example
		// restarting an animation each time the score changes.
		txtPassScore.gameObject.SetActive(false);
		txtPassScore.gameObject.SetActive(true);
	}

	public void UpdateCurrentSpeed(float speed)
	{
		// "00" pads to two digits, so 7 shows as 07.
		txtCurrentSpeed.text = speed.ToString("00");
		Vector3 localEulerAngles = Vector3.zero;
		// Lerp clamps its fraction, so the needle sweeps from 165 degrees at speed 0 to 10 degrees
		// at 150 and stays there above 150. A speed of 75 gives 87.5.
		localEulerAngles.z = Mathf.Lerp(165f, 10f, speed / 150f);
		imgIndic.transform.localEulerAngles = localEulerAngles;
	}

	public void HidePanel()
	{
		UIGameObject.SetActive(false);
	}

	public void ShowPanel()
	{
		UIGameObject.SetActive(true);
	}
}
