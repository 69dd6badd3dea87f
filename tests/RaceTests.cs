/*
 * Xunit tests that drive a race through scripted input steps ("click" a button, "hold" a button
 * for a number of frames, or just run "frames") and then check the state of the game's singletons,
 * HUD text, saved prefs and the captured output log. Most tests call ToRace first, optionally with
 * a mode button name, then act and assert. Setup can also happen by writing fields directly, such
 * as placing traffic with PoolW or setting GameMgr counters, so the later asserts test only the
 * scoring or saving logic.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void ARaceStartsWithTheUpgradedCarHudControlsAndTraffic()
	{
		// The speed upgrade is why MaxSpeed is expected at carSpeed[0][1] while acceleration stays
		// at level index 0.
		Do("click MenuView.btnPlay", "click CarsView.btnUpSpeed", "click CarsView.btnNext", "click MapView.btnNext", "click MapView.btnPlay", "frames 60");
		Assert.Equal("Play0", SceneManager.GetActiveScene().name);
		Assert.Equal(GameData.carSpeed[0][1], Car.MaxSpeed);
		Assert.Equal(GameData.carAcc[0][0], Car.Acc);
		Assert.True(GameInfoView.Instance.UIGameObject.activeSelf);
		Assert.True(GameView.Instance.btnThrottleA.gameObject.activeSelf);
		Assert.False(GameView.Instance.btnThrottleG.gameObject.activeSelf);
		Assert.Same(Car.cameraFollow1, GameMgr.Instance.tran);
		// More than one BoxCollider in the scene is taken as proof that traffic was spawned.
		Assert.True(Object.FindObjectsOfType<BoxCollider>().Length > 1);
	}

	[Fact]
	public void ThrottleBrakeSteerHornAndCameraDriveTheCar()
	{
		ToRace();
		Do("hold GameView.btnThrottleA 240");
		Assert.True(Car.CurrentSpeed > 80f);
		// The HUD rounds speed to at least two digits, e.g. 85.6 shows "86", and the gear text is
		// the zero-based m_GearNum plus one, so gear 0 shows "1".
		Assert.Equal(Car.CurrentSpeed.ToString("00"), GameInfoView.Instance.txtCurrentSpeed.text);
		Assert.Equal((Car.m_GearNum + 1).ToString(), GameInfoView.Instance.txtCurrentGear.text);
		Assert.True(GameMgr.Instance.distance > 0f);
		Assert.True(GameMgr.Instance.highSpeedAll > 0f);
		float speed = Car.CurrentSpeed;
		Press(GameView.Instance.btnBrakeA, true);
		Do("frames 15");
		Assert.True(Car.rearLight.activeSelf);
		// Fifteen frames of braking must take off more than 8 units of speed, and the rear light
		// is on only while the brake is held.
		Assert.True(Car.CurrentSpeed < speed - 8f);
		Press(GameView.Instance.btnBrakeA, false);
		Assert.False(Car.rearLight.activeSelf);
		Do("hold GameView.btnSteerRight 15");
		Assert.True(Car.transform.position.x > 0.5f);
		bool light = Car.fontLight.activeSelf;
		Do("click GameView.btnHorn", "click GameView.btnCamera");
		// Clicking horn and camera together is expected to flip the front light, while the camera
		// moves the follow target to cameraFollow2.
		Assert.NotEqual(light, Car.fontLight.activeSelf);
		Assert.Same(Car.cameraFollow2, GameMgr.Instance.tran);
	}

	[Fact]
	public void NitroRaisesTopSpeedWhileHeldAndFuelRefills()
	{
		ToRace();
		float top = Car.MaxSpeed;
		float fuel = Car.Fuel;
		Press(GameView.Instance.btnFull, true);
		// Nitro adds exactly 20 to MaxSpeed only while held, and releasing it restores the old top
		// speed.
		Assert.Equal(top + 20f, Car.MaxSpeed);
		Assert.True(Car.flame.activeSelf);
		Do("frames 30");
		Press(GameView.Instance.btnFull, false);
		Assert.Equal(top, Car.MaxSpeed);
		Assert.False(Car.flame.activeSelf);
		// Thirty frames of nitro must burn more than 0.9 fuel, and idle frames afterwards refill
		// it.
		Assert.True(Car.Fuel < fuel - 0.9f);
		float left = Car.Fuel;
		Do("frames 30");
		Assert.True(Car.Fuel > left);
		// The gauge shows a tenth of the fuel, e.g. fuel 5 gives fillAmount 0.5, compared to three
		// decimals.
		Assert.Equal(Car.Fuel * 0.1f, GameView.Instance.imgFull.fillAmount, 3);
	}

	[Fact]
	public void DryNitroEndsTheBoostOnceAndAnEmptyTankRefusesIt()
	{
		ToRace();
		float top = Car.MaxSpeed;
		// Holding for Fuel*30+30 frames, e.g. 120 frames for fuel 3, gives a margin so the tank
		// runs dry while held and the boost ends by itself.
		Do("hold GameView.btnFull " + (int)(Car.Fuel * 30 + 30));
		Assert.True(Car.Fuel <= 0f);
		Assert.Equal(top, Car.MaxSpeed);
		Press(GameView.Instance.btnFull, true);
		Assert.Equal(top, Car.MaxSpeed);
		Assert.False(Car.useFull);
		Press(GameView.Instance.btnFull, false);
		Car.Fuel = 100f;
		Do("frames 1");
		// One frame after overfilling to 100, the race car's fuel is expected to equal the
		// selected car's stored Fuel.
		Assert.Equal(CarManager.Instance.currentCar.Fuel, Car.Fuel);
	}

	[Fact]
	public void PassingTrafficScoresAndClosePassesAreMisses()
	{
		ToRace();
		PoolW.Instance.PlaceCar(new Vector3(4.5f, 0f, 15f), false);
		PoolW.Instance.PlaceCar(new Vector3(-2.2f, 0f, 25f), false);
		Do("hold GameView.btnThrottleA 300");
		// The car at x 4.5 is an ordinary pass, worth score 1 and 10 coins as in the crash test,
		// and the one at -2.2 is expected to count as a miss, for score 3, 20 coins and 1 miss.
		Assert.Equal(3, GameMgr.Instance.score);
		Assert.Equal(20, GameMgr.Instance.coins);
		Assert.Equal(1, GameMgr.Instance.miss);
		Assert.Equal("3", GameInfoView.Instance.txtScore.text);
	}

	[Fact]
	public void ACrashShowsTheGameOverPanelAndSavesCoinsAndBest()
	{
		ToRace();
		PoolW.Instance.PlaceCar(new Vector3(4.5f, 0f, 15f), false);
		Do("hold GameView.btnThrottleA 240");
		Crash();
		Assert.True(GameMgr.Instance.over);
		Assert.True(OverView.Instance.imgCrashed.gameObject.activeSelf);
		Assert.False(GameView.Instance.UIGameObject.activeSelf);
		Assert.Equal("1", OverView.Instance.txtScore.text);
		Assert.Equal("10", OverView.Instance.txtCoins.text);
		Assert.Equal("1", OverView.Instance.txtHightScore.text);
		Assert.Equal(System.Math.Round(GameMgr.Instance.distance, 1).ToString(), OverView.Instance.txtDistance.text);
		Assert.Equal(0f, Time.timeScale);
		// The saved coin total of 1010 includes the 10 coins from this run.
		Assert.Equal(1010, PreviewLabs.PlayerPrefs.GetInt(Player.STR_COINS));
		Assert.Equal(1, PlayerManager.Instance.Score0);
	}

	[Fact]
	public void TheBestScoreOfEachModeIsKept()
	{
		PlayerManager.Instance.Score0 = 50;
		ToRace();
		Crash();
		// A preset best of 50 beats this run's score, and mode 1's best stays at 0 because only
		// the played mode is updated.
		Assert.Equal("50", OverView.Instance.txtHightScore.text);
		Assert.Equal(0, PlayerManager.Instance.Score1);
	}

	[Fact]
	public void TheTimerModeEndsAfterSixtySeconds()
	{
		ToRace("btnType2");
		// The expectations put the 60-second limit between 1770 and 1830 frames: no panel yet,
		// then a timer of "0", the over image and a stopped time scale.
		Do("frames 1770");
		Assert.False(OverView.Instance.UIGameObject.activeSelf);
		Do("frames 60");
		Assert.Equal("0", GameInfoView.Instance.txtTime.text);
		Assert.True(OverView.Instance.imgOver.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ARewardedVideoContinuesAfterACrash()
	{
		ToRace();
		int coins = PlayerManager.Instance.Coins;
		GameMgr.Instance.coins = 30;
		Crash();
		Do("click OverView.btnFree");
		Assert.Contains("[ads] rewarded video", output.ToString());
		Assert.False(GameMgr.Instance.over);
		Assert.False(OverView.Instance.UIGameObject.activeSelf);
		Assert.True(GameView.Instance.UIGameObject.activeSelf);
		float z = Car.transform.position.z;
		Do("hold GameView.btnThrottleA 30");
		Assert.True(Car.transform.position.z > z);
		Crash();
		Assert.True(GameMgr.Instance.over);
		// Run coins are set to 30, and after the continue and the second crash the player gains
		// exactly 30, not twice that.
		Assert.Equal(coins + 30, PlayerManager.Instance.Coins);
	}

	[Fact]
	public void PauseStopsTimeAndResumesRestartsFreshOrQuits()
	{
		ToRace("btnType2");
		Do("hold GameView.btnThrottleA 90", "click GameView.btnPause");
		Assert.True(PauseView.Instance.UIGameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float z = Car.transform.position.z;
		Do("frames 30");
		// With timeScale at 0 the car does not move over 30 frames.
		Assert.Equal(z, Car.transform.position.z);
		Do("click PauseView.btnResume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameView.Instance.UIGameObject.activeSelf);
		GameMgr.Instance.score = 7;
		GameMgr.Instance.miss = 2;
		Do("click GameView.btnPause", "click PauseView.btnRestart", "frames 2");
		Assert.Equal(0, GameMgr.Instance.score);
		Assert.Equal(0, GameMgr.Instance.miss);
		// Restart resets score, misses, the car's position and the timer to "60", and 45 frames
		// later it reads "59".
		Assert.True(Car.transform.position.z < 1f);
		Assert.Equal("60", GameInfoView.Instance.txtTime.text);
		Do("frames 45");
		Assert.Equal("59", GameInfoView.Instance.txtTime.text);
		Do("click GameView.btnPause", "click PauseView.btnQuit", "frames 2");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
		Assert.True(CarsView.Instance.UIGameObject.activeSelf);
	}

	[Fact]
	public void GameOverRoutesLeadToTheGarageMenuOrANewRace()
	{
		ToRace();
		Crash();
		Do("click OverView.btnCancel", "click OverView.btnGarageNextCar", "frames 2");
		// The next-car route selects car id 1, and btnPreCar steps back before the next race.
		Assert.Equal(1, CarManager.Instance.currentCar.id);
		Assert.True(CarsView.Instance.UIGameObject.activeSelf);
		Do("click CarsView.btnPreCar");
		ToRace();
		Crash();
		Do("click OverView.btnCancel", "click OverView.btnRestart", "frames 2");
		Assert.Equal("Play0", SceneManager.GetActiveScene().name);
		Assert.False(GameMgr.Instance.over);
		Assert.Equal(1f, Time.timeScale);
		GameMgr.Instance.start = false;
		Crash();
		Do("click OverView.btnCancel", "click OverView.btnMenu", "frames 2");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheGarageGiftRouteOpensTheShopsGiftPage()
	{
		ToRace();
		Crash();
		Do("click OverView.btnCancel", "click OverView.btnGarageGift", "frames 2");
		Assert.True(CarsView.Instance.UIGameObject.activeSelf);
		Assert.True(ShopView.Instance.imgSpecial.gameObject.activeInHierarchy);
	}

	[Fact]
	public void RemoveAdsSkipsEveryAdStep()
	{
		ToRace();
		Do("click GameView.btnPause", "click PauseView.btnResume");
		Crash();
		// Three "interstitial" log matches are expected from race start through pause, resume and
		// game over.
		Assert.Equal(3, Regex.Matches(output.ToString(), "interstitial").Count);
		Restart();
		PlayerManager.Instance.RemoveAds = true;
		// The log is cleared so the following check sees only the run with RemoveAds set.
		output.GetStringBuilder().Clear();
		ToRace();
		Do("click GameView.btnPause", "click PauseView.btnResume");
		Crash();
		Assert.DoesNotContain("[ads]", output.ToString());
		Assert.True(OverView.Instance.UIGameObject.activeSelf);
	}
}
