/*
 * Drives the garage, shop, map page, settings, social and save flows through GameTest's click,
 * select and frame commands, then checks view text, messages and the PlayerManager and CarManager
 * state after each step. Every test starts from the fresh launch in GameTest's constructor, which
 * is why the first checks expect 1000 coins and 10 diamonds (the Tickets field). Purchases are
 * declined unless UnityPurchasing.PayNextPurchaseForTest is called just before the click. Restart
 * relaunches on the same save folder, so anything read back after it must have been saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : GameTest
{
	[Fact]
	public void PlayOpensTheGarageWithTheCarAndMoney()
	{
		Assert.True(MenuView.Instance.UIGameObject.activeInHierarchy);
		Do("click MenuView.btnPlay");
		Assert.False(MenuView.Instance.UIGameObject.activeInHierarchy);
		// UnityEngine.Object converts to bool, so this holds only if a car model carrying
		// PlayShare sits under CarPos.
		Assert.True(CarsView.Instance.CarPos.GetComponentInChildren<PlayShare>());
		Assert.Equal("1000", CarsView.Instance.txtPlayerCoin.text);
		Assert.Equal("10", CarsView.Instance.txtPlayerTickets.text);
		// The label shows the table value for car 0 at speed level 0.
		Assert.Equal(GameData.carSpeed[0][0].ToString(), CarsView.Instance.txtMaxSpeed.text);
	}

	[Fact]
	public void NextAndPreviousShowEachCarWithPriceLockAndCosts()
	{
		Do("click MenuView.btnPlay", "click CarsView.btnNextCar");
		Assert.Equal(GameData.price[1].ToString(), CarsView.Instance.txtCarCoin.text);
		Assert.Equal(GameData.upMaxSpeed[1][0].ToString(), CarsView.Instance.txtSpeedUpCoins.text);
		Assert.True(CarsView.Instance.objLock.activeSelf);
		// Leaving the garage on a locked car is refused with a reply ending "is not active"; it
		// contains no "cannot", so Do lets it pass.
		Assert.EndsWith("is not active", Do("click CarsView.btnNext"));
		// The car list wraps: car 1, back to car 0, back again to the last car, which is priced in
		// diamonds.
		Do("click CarsView.btnPreCar", "click CarsView.btnPreCar");
		Assert.Equal(GameData.price.Length - 1, CarManager.Instance.currentCar.id);
		Assert.Same(CarsView.Instance.diamond, CarsView.Instance.coinordiamond[0].sprite);
	}

	[Fact]
	public void BuyingNeedsEnoughCoinsOrDiamonds()
	{
		// Previous from car 0 wraps to the last car; 10 diamonds are not enough, and nothing is
		// taken.
		Do("click MenuView.btnPlay", "click CarsView.btnPreCar", "click CarsView.btnBuyCar");
		Assert.Equal("NOT Enough Diamond", Message);
		Assert.Equal(10, PlayerManager.Instance.Tickets);
		// Two steps forward from the last car wrap to car 0 and then car 1, which 1000 coins
		// cannot buy.
		Do("click CarsView.btnNextCar", "click CarsView.btnNextCar", "click CarsView.btnBuyCar");
		Assert.Equal("NOT Enough Coins", Message);
		PlayerManager.Instance.Coins = 5000;
		Do("click CarsView.btnBuyCar");
		Assert.Equal("Unlock Success", Message);
		// 5000 - 2000 shows that car 1 costs 3000 here.
		Assert.Equal("2000", CarsView.Instance.txtPlayerCoin.text);
		Assert.False(CarManager.Instance.cars[1].Locked);
		Assert.True(CarsView.Instance.objNext.activeSelf);
	}

	[Fact]
	public void AnUpgradeChargesThePriceItShows()
	{
		Do("click MenuView.btnPlay");
		// The price is read off the label first, so the check needs no knowledge of the upgrade
		// table.
		int shown = int.Parse(CarsView.Instance.txtAccUpCoins.text);
		Do("click CarsView.btnUpAcc");
		Assert.Equal("Upgrade Success", Message);
		Assert.Equal(1000 - shown, PlayerManager.Instance.Coins);
		// The level goes from 0 to 1, and the label then shows car 0's acceleration at level 1.
		Assert.Equal(1, CarManager.Instance.currentCar.AccLevel);
		Assert.Equal(GameData.carAcc[0][1].ToString(), CarsView.Instance.txtAcc.text);
	}

	[Fact]
	public void UpgradesRefuseLockedCarsTheTopLevelAndShortMoney()
	{
		// Car 1 is still locked, so no upgrade is offered.
		Do("click MenuView.btnPlay", "click CarsView.btnNextCar", "click CarsView.btnUpSpeed");
		Assert.Equal("Locked", Message);
		// Level 4 counts as the top brake level: the click is refused and the price label reads
		// "Max".
		CarManager.Instance.cars[0].BrakeLevel = 4;
		Do("click CarsView.btnPreCar", "click CarsView.btnUpBrake");
		Assert.Equal("Highest Level", Message);
		Assert.Equal("Max", CarsView.Instance.txtBrakeUpCoins.text);
		// With 10 coins the fuel upgrade fails, nothing is charged, the level stays 0 and the shop
		// opens instead.
		PlayerManager.Instance.Coins = 10;
		Do("click CarsView.btnUpFuel");
		Assert.Equal("NOT Enough Coins", Message);
		Assert.Equal(10, PlayerManager.Instance.Coins);
		Assert.Equal(0, CarManager.Instance.currentCar.FuelLevel);
		Assert.True(ShopView.Instance.UIGameObject.activeSelf);
	}

	[Fact]
	public void PaintPreviewsThenAppliesForCoinsOrGoesBack()
	{
		// Choosing a colour only previews it on the body material's _DiffuseColor; closing the
		// panel restores white.
		Do("click MenuView.btnPlay", "click CarsView.btnColor", "click CarsView.btnColors[1]");
		Material body = CarsView.Instance.CarPos.GetComponentInChildren<PlayShare>().bodyMaterial;
		Assert.Equal(Color.blue, body.GetColor("_DiffuseColor"));
		Do("click CarsView.btnColorClose");
		Assert.Equal(Color.white, body.GetColor("_DiffuseColor"));
		// Applying colour 2 costs 500 coins (1000 to 500) and stores yellow in
		// PreviewLabs.PlayerPrefs under car 0's key.
		Do("click CarsView.btnColor", "click CarsView.btnColors[2]", "click CarsView.btnApplyColor");
		Assert.Equal("500", CarsView.Instance.txtPlayerCoin.text);
		Assert.Equal(Color.yellow, PreviewLabs.PlayerPrefs.GetColor("CarOK0"));
		Do("click CarsView.btnNextCar", "click CarsView.btnColor");
		Assert.Equal("Locked", Message);
	}

	[Fact]
	public void ShopProductsGoToBillingWhichAnswersUnpaid()
	{
		// Without a prepaid purchase, billing answers with a declined payment and the diamond
		// count stays at 10.
		Do("click MenuView.btnPlay", "click CarsView.btnOpenShopPanel1", "click ShopView.btnDiamonds65");
		Assert.Equal("purchase failed of reason : PaymentDeclined", Message);
		Assert.Equal(10, PlayerManager.Instance.Tickets);
		UnityPurchasing.PayNextPurchaseForTest();
		Do("click ShopView.btnDiamonds65");
		// The paid product takes diamonds from 10 to 75, an increase of 65, and closes the shop.
		Assert.Equal(75, PlayerManager.Instance.Tickets);
		Assert.False(ShopView.Instance.UIGameObject.activeSelf);
	}

	[Fact]
	public void PaidGiftsAndRemoveAdsGrantWhatTheirIdsName()
	{
		Do("click MenuView.btnPlay", "click CarsView.btnGift");
		UnityPurchasing.PayNextPurchaseForTest();
		Do("click ShopView.btnGift1");
		// The first gift leaves cars 0, 4 and 6 unlocked.
		Assert.Equal(new[] { 0, 4, 6 }, CarManager.Instance.cars.Where(c => !c.Locked).Select(c => c.id));
		UnityPurchasing.PayNextPurchaseForTest();
		Do("click CarsView.btnRemoveAds");
		Assert.True(PlayerManager.Instance.RemoveAds);
		Assert.False(CarsView.Instance.btnRemoveAds.gameObject.activeSelf);
		Do("click CarsView.btnGift");
		UnityPurchasing.PayNextPurchaseForTest();
		// The third gift unlocks every car and also sets the Gift2 flag.
		Do("click ShopView.btnGift3");
		Assert.DoesNotContain(CarManager.Instance.cars, c => c.Locked);
		Assert.True(PlayerManager.Instance.Gift2);
	}

	[Fact]
	public void ARewardedVideoGivesCoinsInTheGarage()
	{
		// Each rewarded video adds 1500 coins: 1000 becomes 2500 in the garage, then 4000 on the
		// map page, which reads the same balance.
		Do("click MenuView.btnPlay", "click CarsView.btnGetFree");
		Assert.Equal("Got 1500 Coins.", Message);
		Assert.Equal("2500", CarsView.Instance.txtPlayerCoin.text);
		Do("click CarsView.btnNext", "click MapView.btnGetFree");
		Assert.Equal("4000", MapView.Instance.txtPlayerCoin.text);
	}

	[Fact]
	public void TheBonusSpinCostsADiamondAndPaysCoinsThenTheCarIsBack()
	{
		// Start is clicked twice, with a frame between, yet only one diamond goes (10 to 9); the
		// car is hidden while the wheel is shown.
		Do("click MenuView.btnPlay", "click CarsView.btnBonus", "click CarsView.btnBonusStart", "frames 1", "click CarsView.btnBonusStart");
		Assert.Equal(9, PlayerManager.Instance.Tickets);
		Assert.False(CarsView.Instance.CarPos.activeInHierarchy);
		// 61 frames let the spin end; the prize is the coin gain and has to be one of the wheel's
		// prizes.
		Do("frames 61");
		int prize = PlayerManager.Instance.Coins - 1000;
		Assert.Contains(prize, CarsView.Instance.bonus.prizes);
		Assert.Equal("Get " + prize + " Coins", Message);
		Do("click CarsView.btnBonusBack");
		Assert.True(CarsView.Instance.CarPos.activeInHierarchy);
	}

	[Fact]
	public void SettingsAreSavedAndAppliedInTheRace()
	{
		// Sound off sets AudioListener.volume to 0; it is still 0 after Restart, so the setting
		// was saved and loaded.
		Do("click MenuView.btnPlay", "click CarsView.btnSet", "click SetView.btnSound", "click SetView.btnMirrors", "select SetView.dropControl 0");
		Assert.Equal(0f, AudioListener.volume);
		Restart();
		Assert.Equal(0f, AudioListener.volume);
		ToRace();
		// Control option 0 shows the G throttle button and hides the A one, and mirrors off
		// disables the back camera.
		Assert.True(GameView.Instance.btnThrottleG.gameObject.activeSelf);
		Assert.False(GameView.Instance.btnThrottleA.gameObject.activeSelf);
		Assert.False(Car.backCamera.enabled);
		// A tilt of 0.5 with the throttle held for 60 frames must steer the car to positive x.
		Do("tilt 0.5", "hold GameView.btnThrottleG 60");
		Assert.True(Car.transform.position.x > 0f);
		Do("click GameView.btnPause", "click PauseView.btnShowSet", "select PauseView.dropCamera 2", "click PauseView.btnSound");
		// Camera option 2 makes the third follow camera the one the game tracks; the second sound
		// click brings the volume back to 1.
		Assert.Equal(2, SetManager.Instance.CameraType);
		Assert.Same(GamePlay.Instance.CameraFollow3, GameMgr.Instance.tran);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void RateShareAndOtherGamesOpenTheStoreAndThePromotionShowsThreeTimes()
	{
		Do("click MenuView.btnPlay", "click CarsView.btnRate", "click CarsView.btnShare", "click CarsView.btnGame1");
		// OpenURL calls are printed to the console, which GameTest captures in output.
		Assert.Contains("[OpenURL] market://details?id=com.racing.moto.mar.iracing", output.ToString());
		Assert.Contains("[OpenURL] mailto:", output.ToString());
		Assert.Contains("[OpenURL] market://details?id=com.example.othergame1", output.ToString());
		int shown = 0;
		// Four trips to the map page show the promotion on exactly three of them.
		for (int i = 0; i < 4; i++)
		{
			Do("click CarsView.btnNext");
			shown += PopularizeView.Instance.UIGameObject.activeSelf ? 1 : 0;
			Do("click MapView.btnBack");
		}
		Assert.Equal(3, shown);
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInAndReport()
	{
		// Score1 of 35 is posted to the leaderboard from the menu and reports three achievements;
		// Score2 of 55 from the garage replaces it and reports a fourth.
		PlayerManager.Instance.Score1 = 35;
		Do("click MenuView.btnRank", "click MenuView.btnLevel");
		Assert.Contains("signed in", output.ToString());
		Assert.Equal(35, Social.scores["LEADERBOARD_ID"]);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3" }, Social.progress.Keys.OrderBy(k => k));
		PlayerManager.Instance.Score2 = 55;
		Do("click MenuView.btnPlay", "click CarsView.btnRank", "click CarsView.btnLevel");
		Assert.Equal(55, Social.scores["LEADERBOARD_ID"]);
		Assert.Equal(4, Social.progress.Count);
	}

	[Fact]
	public void AchievementThresholdsAreStrict()
	{
		// A score of 10 reports no achievement and 71 reports five.
		SocialAndroid.socialAndroid.ShowAchievementsRequested(10);
		Assert.Empty(Social.progress);
		SocialAndroid.socialAndroid.ShowAchievementsRequested(71);
		Assert.Equal(5, Social.progress.Count);
	}

	[Fact]
	public void MapsUnlockForCoinsAndPlayLoadsTheMapsScene()
	{
		// Clicking a map that has not been bought shows "UnLocked" and keeps map 0 selected.
		Do("click MenuView.btnPlay", "click CarsView.btnNext", "click MapView.btnMap1");
		Assert.Equal("UnLocked", Message);
		Assert.Equal(0, MapManager.Instance.currentMap.Id);
		Do("click MapView.btnLocked1");
		Assert.Equal("NOT Enough Coins", Message);
		PlayerManager.Instance.Coins = 5000;
		// After the map is bought with 5000 coins, mode button 2 picks the timer race with no
		// police; two frames let the Play1 scene load.
		Do("click MapView.btnLocked1", "click MapView.btnMap1", "click MapView.btnNext", "click MapView.btnType0", "click MapView.btnType2", "click MapView.btnPlay", "frames 2");
		Assert.Equal(5000 - MapManager.Instance.mapList[1].Price, PlayerManager.Instance.Coins);
		Assert.Equal("Play1", SceneManager.GetActiveScene().name);
		Assert.Equal(Map.Type.Timer, MapManager.Instance.currentMap.type);
		Assert.False(GameMgr.Instance.police);
		Assert.True(GameInfoView.Instance.imgTime.gameObject.activeSelf);
	}

	[Fact]
	public void ExitShowsAnAdThenQuitOrStayAndMoreShowsOtherGames()
	{
		// Exit shows an interstitial ad; Stay closes the share panel, and Quit only sets the
		// host's quit flag.
		Do("click MenuView.btnExit");
		Assert.Contains("[ads] interstitial", output.ToString());
		Do("click ShareView.btnStay");
		Assert.False(ShareView.Instance.UIGameObject.activeSelf);
		Do("click MenuView.btnMore", "click ShareView.btnDeveloper");
		Assert.Contains("[OpenURL] market://search?q=pub:", output.ToString());
		Do("click ShareView.btnQuit");
		Assert.True(EngineHost.quitRequested);
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		PlayerManager.Instance.Coins = 5000;
		// Car 1 is bought, upgraded once and painted with colour 0, which is red.
		Do("click MenuView.btnPlay", "click CarsView.btnNextCar", "click CarsView.btnBuyCar", "click CarsView.btnUpSpeed", "click CarsView.btnColor", "click CarsView.btnColors[0]", "click CarsView.btnApplyColor");
		PlayerManager.Instance.Score2 = 12;
		int coins = PlayerManager.Instance.Coins;
		Restart();
		Car car = CarManager.Instance.cars[1];
		Assert.Equal(coins, PlayerManager.Instance.Coins);
		Assert.False(car.Locked);
		Assert.Equal(1, car.SpeedLevel);
		Assert.Equal(Color.red, car.color);
		Assert.Equal(12, PlayerManager.Instance.Score2);
	}

	[Fact]
	public void ThePackageCheckNeedsTheGamesOwnId()
	{
		// The check passes under the identifier set at launch and fails once
		// Application.identifier changes.
		Assert.True(GameManager.CheckPackage());
		Application.identifier = "com.other.app";
		Assert.False(GameManager.CheckPackage());
	}
}
