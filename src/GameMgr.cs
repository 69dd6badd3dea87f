/*
 * Runs one race on a plain-object singleton. InitPlayer must run first: it copies the current
 * car's stats into lineCarControl, sets up the mirror and the four camera parents, and records the
 * spawn position. GameUpdate then runs each frame, tracking time spent at high speed, draining or
 * refilling fuel, moving the follow camera and spawn point, counting down on timer maps and easing
 * the camera toward its parent. Collision or time running out stores the score, adds coins and
 * shows the results panel; CarFull, CarHorn and the camera setters respond to player input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMgr
{
	public static GameMgr Instance = null;

	public string garageName = "Garage";

	public float aiSpeed = 8f;

	public int aiNum = 15;

	public SpawnParent spawnParent;

	public static BackPanel bp;

	public int showGiftNum;

	public int tgcount;

	public bool start;

	public bool police;

	public float currentSpeed;

	public int score;

	public float distance;

	public int miss;

	public float highSpeedAll;

	private float highSpeedOnce;

	public int gear;

	public int coins;

	public int time = 60;

	private float timer = 1f;

	public LineCarControl lineCarControl;

	public GameObject triggerScoreCar;

	public Transform tran;

	public List<Transform> cameraParent;

	public int currentCameraParentIndex;

	private Vector3 follow3;

	private Vector3 spawnParentTemp;

	public bool useFull;

	public float startPlayTime;

	public bool over;

	public bool isShowSign;

	public bool addTime;

	private float timerFull;

	public GameMgr()
	{
		// The constructor publishes itself as Instance, so the last GameMgr built replaces any
		// earlier one.
		Instance = this;
	}

	public void LoadMaps()
	{
	}

	public void InitPlayer()
	{
		bp = BackPanel.Cars;
		start = false;
		useFull = false;
		// The run uses copies of the car's stats; boost and fuel use change lineCarControl's
		// values, not the saved Car.
		lineCarControl.MaxSpeed = CarManager.Instance.currentCar.MaxSpeed;
		lineCarControl.Brake = CarManager.Instance.currentCar.Brake;
		lineCarControl.Acc = CarManager.Instance.currentCar.Acc;
		lineCarControl.Fuel = CarManager.Instance.currentCar.Fuel;
		SetManager.Instance.mirrorList.Clear();
		SetManager.Instance.mirrorList.Add(lineCarControl.backCamera);
		SetManager.Instance.SetUseMirrors(SetManager.Instance.UseMirrors);
		// Order sets the camera index: 0 and 1 are the car's first two follow points, 2 is the
		// scene-level CameraFollow3, and 3 is the car's own cameraFollow3.
		cameraParent = new List<Transform>();
		cameraParent.Add(lineCarControl.cameraFollow1);
		cameraParent.Add(lineCarControl.cameraFollow2);
		cameraParent.Add(GamePlay.Instance.CameraFollow3);
		cameraParent.Add(lineCarControl.cameraFollow3);
		// Motorbikes always start on view 0; other vehicles use the saved camera setting.
		if(lineCarControl.isMoto){
			currentCameraParentIndex=0;
		}else{
			currentCameraParentIndex = SetManager.Instance.CameraType;
		}
		tran = cameraParent[currentCameraParentIndex];
		SetCarBodyRotate(currentCameraParentIndex);
		follow3 = GamePlay.Instance.follow;
		PanelBase<GameView>.Instance.UpdateImgFull(lineCarControl.Fuel);
		PanelBase<PauseView>.Instance.SetDefController();
		PanelBase<GameInfoView>.Instance.imgTime.gameObject.SetActive(MapManager.Instance.currentMap.type == Map.Type.Timer);
		lineCarControl.rigi.isKinematic = false;
		lineCarControl.collider.isTrigger = false;
		lineCarControl.useFull = false;
		InputSystem.Instance.lineCarControl = lineCarControl;
		// Keeps the car's starting x and y; GameUpdate moves only z to place the spawner ahead.
		spawnParentTemp.x = lineCarControl.transform.position.x;
		spawnParentTemp.y = lineCarControl.transform.position.y;
		spawnParentTemp.z = lineCarControl.transform.position.z;
		PoolW.Instance.Init(GameContext.gameContext.ais);
	}

	public void GameUpdate()
	{
		currentSpeed = lineCarControl.CurrentSpeed;
		// 80 is the high-speed threshold. highSpeedAll adds up every frame above it, while
		// HighSpeedOnce tracks only the current run of frames.
		if (currentSpeed >= 80f)
		{
			highSpeedAll += Time.deltaTime;
		}
		HighSpeedOnce();
		triggerScoreCar.transform.position = lineCarControl.transform.position;
		// While useFull is set, fuel drains by one unit per second. Otherwise it refills at 0.1
		// per second up to the car's full Fuel, so refilling 1 unit takes 10 seconds.
		if (useFull)
		{
			if (lineCarControl.Fuel > 0f)
			{
				lineCarControl.Fuel -= Time.deltaTime;
				PanelBase<GameView>.Instance.UpdateImgFull(lineCarControl.Fuel);
			}
		}
		else
		{
			lineCarControl.Fuel += Time.deltaTime * 0.1f;
			if (lineCarControl.Fuel > CarManager.Instance.currentCar.Fuel)
			{
				lineCarControl.Fuel = CarManager.Instance.currentCar.Fuel;
			}
			PanelBase<GameView>.Instance.UpdateImgFull(lineCarControl.Fuel);
		}
		UpdateCurrentSpeed();
		// x and y stay at GamePlay.follow's values; z keeps the camera follow.z behind the car.
		follow3.z = lineCarControl.transform.position.z - GamePlay.Instance.follow.z;
		GamePlay.Instance.CameraFollow3.position = follow3;
		// Spawn point is kept 100 units ahead of the car, and cars are spawned only after start is
		// set.
		spawnParentTemp.z = lineCarControl.transform.position.z + 100f;
		spawnParent.transform.position = spawnParentTemp;
		if (start)
		{
			spawnParent.SpawnCar();
		}
		// Scaled by 0.001, so 2500 units past the GamePlay origin reads as 2.5.
		distance = lineCarControl.transform.position.z -GamePlay.Instance.transform.position.z;
		distance *= 0.001f;
		UpdateDistance();
		ChangeCameraPosition();
	}

	public void StartGame()
	{
		startPlayTime = Time.time;
		Time.timeScale = 1f;
		// Reloads the active scene, then resets the timer, score, coins, distance and high-speed
		// counters for the new run.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		PanelBase<PauseView>.Instance.SetDefController();
		lineCarControl.rigi.isKinematic = false;
		lineCarControl.collider.isTrigger = false;
		time = 60;
		timer = 1f;
		score = 0;
		coins = 0;
		distance = 0f;
		highSpeedAll = 0f;
		highSpeedOnce = 0f;
		over = false;
	}

	public void GameOver()
	{
	}

	public void UpdateScore()
	{
		PanelBase<GameInfoView>.Instance.UpdateScore(score);
	}

	public void UpdateCurrentSpeed()
	{
		PanelBase<GameInfoView>.Instance.UpdateCurrentSpeed(currentSpeed);
		PanelBase<GameInfoView>.Instance.txtCurrentGear.text = (lineCarControl.m_GearNum + 1).ToString();
	}

	/// <summary>
	/// Only timer maps do anything here; they drive the countdown clock.
	/// </summary>
	public void UpdateDistance()
	{
		switch (MapManager.Instance.currentMap.type)
		{
		case Map.Type.One:
			break;
		case Map.Type.Timer:
			UpdateTime();
			break;
		}
	}

	/// <summary>
	/// Counting down, time drops by 1 each time the one-second timer runs out, and CarTimeOver runs
	/// once time reaches 0. With addTime set, the timer climbs 5 times as fast, so time rises by
	/// about 5 per second; at 0.02 s frames, timer gains 0.1 per frame and time goes up once every
	/// 10 frames.
	/// </summary>
	public void UpdateTime()
	{
		if (!addTime)
		{
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				time--;
				timer = 1f;
				PanelBase<GameInfoView>.Instance.txtTime.text = time.ToString();
				if (time <= 0)
				{
					CarTimeOver();
				}
			}
		}
		else
		{
			timer += Time.deltaTime * 5f;
			if (timer >= 1f)
			{
				time++;
				timer -= 1f;
				PanelBase<GameInfoView>.Instance.txtTime.text = time.ToString();
			}
		}
	}

	public void CarCollisionOver(GameObject obj)
	{
		lineCarControl.fontLight.SetActive(false);
		// Each map type writes the run's score into its own slot, then passes the stored value
		// back to the results panel alongside the run's numbers.
		switch (MapManager.Instance.currentMap.type)
		{
		case Map.Type.One:
			PlayerManager.Instance.Score0 = score;
			PlayerManager.Instance.AddCoins(coins);
			PanelBase<OverView>.Instance.UpdateOverInfo(score, coins, PlayerManager.Instance.Score0, distance, miss, highSpeedAll);
			break;
		case Map.Type.Two:
			PlayerManager.Instance.Score1 = score;
			PlayerManager.Instance.AddCoins(coins);
			PanelBase<OverView>.Instance.UpdateOverInfo(score, coins, PlayerManager.Instance.Score1, distance, miss, highSpeedAll);
			break;
		case Map.Type.Timer:
			PlayerManager.Instance.Score2 = score;
			PlayerManager.Instance.AddCoins(coins);
			PanelBase<OverView>.Instance.UpdateOverInfo(score, coins, PlayerManager.Instance.Score2, distance, miss, highSpeedAll);
			break;
		}
		// Unity's object test also treats a destroyed object as false, so only a live AI car is
		// returned to the pool.
		if(obj){
			PoolW.Instance.HideAICar(obj);
		}
		GameManager.GameOver(PanelBase<OverView>.Instance.ShowPanel);
	}

	private void CarTimeOver()
	{
		PlayerManager.Instance.Score2 = score;
		PlayerManager.Instance.AddCoins(coins);
		PanelBase<OverView>.Instance.UpdateOverInfo(score, coins, PlayerManager.Instance.Score2, distance, miss, highSpeedAll);
		PanelBase<OverView>.Instance.Show2();
	}

	/// <summary>
	/// Boost adds 20 to MaxSpeed only when fuel remains; otherwise useFull is cleared right away.
	/// On release, 20 is taken off only if the flame is active, so repeated release calls never
	/// subtract twice.
	/// </summary>
	public void CarFull(bool b)
	{
		lineCarControl.useFull = b;
		if (b)
		{
			if (lineCarControl.Fuel > 0f)
			{
				lineCarControl.fullAudioSource.Play();
				lineCarControl.MaxSpeed += 20f;
				lineCarControl.flame.SetActive(true);
			}
			else
			{
				lineCarControl.useFull = false;
			}
		}
		else
		{
			lineCarControl.fullAudioSource.Stop();
			if (lineCarControl.flame.activeSelf)
			{
				lineCarControl.MaxSpeed -= 20f;
			}
			lineCarControl.flame.SetActive(false);
		}
	}

	public void CarHorn()
	{
		lineCarControl.fontLight.SetActive(!lineCarControl.fontLight.activeSelf);
		SoundManager.Instance.PlayAudio("Car_Horn2");
	}

	/// <summary>
	/// Resumes the run with coins reset to 0, puts the body back at local zero and restores normal
	/// physics.
	/// </summary>
	public void CotinueGame()
	{
		PanelBase<GameInfoView>.Instance.ShowPanel();
		PanelBase<GameView>.Instance.ShowPanel();
		Time.timeScale = 1f;
		over = false;
		coins = 0;
		lineCarControl.Body.transform.localPosition = Vector3.zero;
		lineCarControl.rigi.isKinematic = false;
		lineCarControl.collider.isTrigger = false;
		lineCarControl.lineCarAudio.source.Play();
	}

	/// <summary>
	/// The first frame after a view change re-parents the camera container. Later frames ease its
	/// local position toward zero and its rotation toward the parent's, at a rate of 10 ×
	/// deltaTime, until it is within 0.001 units of zero.
	/// </summary>
	private void ChangeCameraPosition()
	{
		if (lineCarControl.cameraContnier.parent != tran)
		{
			lineCarControl.cameraContnier.parent = tran;
		}
		else if (Vector3.Distance(lineCarControl.cameraContnier.localPosition, Vector3.zero) > 0.001f)
		{
			lineCarControl.cameraContnier.localPosition = Vector3.Lerp(lineCarControl.cameraContnier.transform.localPosition, Vector3.zero, Time.deltaTime * 10f);
			lineCarControl.cameraContnier.rotation = Quaternion.Lerp(lineCarControl.cameraContnier.rotation, tran.rotation,Time.deltaTime*10f);
		}
	}

	/// <summary>
	/// Cycles through the views and wraps to 0 after the last, e.g. 3 goes to 0.
	/// </summary>
	public void SetCameraParent()
	{
		currentCameraParentIndex++;
		if (currentCameraParentIndex == cameraParent.Count)
		{
			currentCameraParentIndex = 0;
		}
		tran = cameraParent[currentCameraParentIndex];
		SetCarBodyRotate(currentCameraParentIndex);
	}

	public void SetCameraParent(int index)
	{
		tran = cameraParent[index];
		SetCarBodyRotate(index);
	}

	/// <summary>
	/// Sets the body tilt for each camera view; view 0 uses a much stronger Z tilt for motorbikes
	/// (-15) than for cars (1.5).
	/// </summary>
	private void SetCarBodyRotate(int index)
	{
		switch (index)
		{
		case 0:
			lineCarControl.bodyRotationY = 3f;
			lineCarControl.bodyRotationX = 0f;
			if(lineCarControl.isMoto){
				lineCarControl.bodyRotationZ = -15f;
			}else{
				lineCarControl.bodyRotationZ = 1.5f;
			}
			break;
		case 1:
			lineCarControl.bodyRotationY = 4f;
			lineCarControl.bodyRotationX = 2f;
			lineCarControl.bodyRotationZ = 4f;
			break;
		case 2:
			lineCarControl.bodyRotationY = 5f;
			lineCarControl.bodyRotationX = 2f;
			lineCarControl.bodyRotationZ = 4f;
			break;
		case 3:
			lineCarControl.bodyRotationY = 4f;
			lineCarControl.bodyRotationX = 2f;
			lineCarControl.bodyRotationZ = 4f;
			break;
		}
	}

	public void SetCarRearLight(bool b)
	{
		lineCarControl.rearLight.SetActive(b);
	}

	/// <summary>
	/// The on-screen high-speed timer counts only the current stretch at 80 or more, and resets to
	/// 0 as soon as speed drops below it.
	/// </summary>
	public void HighSpeedOnce()
	{
		if (currentSpeed >= 80f)
		{
			highSpeedOnce += Time.deltaTime;
			PanelBase<GameInfoView>.Instance.UpdateHighSpeed(highSpeedOnce);
			PanelBase<GameInfoView>.Instance.ShowOrHideHighSpeed(true);
		}
		else
		{
			highSpeedOnce = 0f;
			PanelBase<GameInfoView>.Instance.ShowOrHideHighSpeed(false);
		}
	}
}
