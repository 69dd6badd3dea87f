/*
 * Runs the garage screen, where the player browses cars, buys them, upgrades four stats and
 * repaints the body. Browsing spawns a display copy of the selected car's prefab under CarPos and
 * reads its PlayShare to reach the body material. It then fills the stat labels and lock state
 * from the Car record held by CarManager. Purchases and upgrades charge coins or tickets according
 * to the car's CoinsOrDia flag, then refresh the wallet labels. Color picking previews on the live
 * material through CarManager.currentColor and commits only on apply. ShowPanel sets up the
 * displayed car and playShare, which the color handlers use.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CarsView : PanelBase<CarsView>
{
	public Button btnGift;

	public Button btnBack;

	public Button btnNext;

	public Button btnNextCar;

	public Button btnPreCar;

	public Button btnBuyCar;

	public Button btnGetFree;

	public Button btnColorClose;

	public Button btnUpSpeed;

	public Button btnUpBrake;

	public Button btnUpFuel;

	public Button btnUpAcc;

	public Button btnColor;

	public Button btnOpenShopPanel1;

	public Button btnOpenShopPanel2;

	public Button btnShare;

	public Button btnRank;

	public Button btnLevel;

	public Button btnSet;

	public Button btnBonus;

	public Button btnBonusStart;

	public Button btnBonusBack;

	public Button btnApplyColor;

	public Button btnRate;

	public Button btnGame1;

	public Button btnGame2;

	public Button btnRemoveAds;

	public Button[] btnColors;

	public Image imgData;

	public Image imgColor;

	public Image imgSpeed;

	public Image imgBrake;

	public Image imgFuel;

	public Image imgAcc;

	public Image imgBonus;

	/// <summary>
	/// Every currency icon next to a price. All of them are switched together between the coin and
	/// diamond sprites.
	/// </summary>
	public Image[] coinordiamond;

	public Text txtPlayerCoin;

	public Text txtPlayerTickets;

	public Text txtCarCoin;

	public Text txtMaxSpeed;

	public Text txtMaxFuel;

	public Text txtBrake;

	public Text txtAcc;

	public Text txtSpeedUpCoins;

	public Text txtBrakeUpCoins;

	public Text txtFuelUpCoins;

	public Text txtAccUpCoins;

	/// <summary>
	/// Component on the spawned car that exposes bodyMaterial. It is replaced each time a car is
	/// shown, so color calls target the displayed car.
	/// </summary>
	private PlayShare playShare;

	/// <summary>
	/// Display instance under CarPos. It is null when no car is shown, which DestroyCar relies on.
	/// </summary>
	private GameObject CurrCarObj;

	public Sprite coin;

	public Sprite diamond;

	public Bonus bonus;

	/// <summary>
	/// objLock and objNext are shown alternately by the Lock setter.
	/// </summary>
	public GameObject objLock;

	public GameObject objNext;

	/// <summary>
	/// Anchor for the displayed car. Its parent is the showroom stage toggled with the panel, and
	/// its grandparent is the container hidden while the bonus screen is open.
	/// </summary>
	public GameObject CarPos;

	public override void Awake()
	{
		base.Awake();
		// Every color swatch shares one handler, which receives the clicked button and reads its
		// tint.
		for (int i = 0; i < btnColors.Length; i++)
		{
			RegisterBtn(btnColors[i], OnBtnColorClick);
		}
		RegisterBtn(btnBack, OnBtnBackClick);
		RegisterBtn(btnNext, OnBtnNextClick);
		RegisterBtn(btnNextCar, ShowNextCar);
		RegisterBtn(btnPreCar, ShowPreCar);
		RegisterBtn(btnBuyCar, OnBtnBuyCarClick);
		RegisterBtn(btnGetFree, GameManager.GetFreeCoint);
		RegisterBtn(btnColorClose, OnBtnColorCloseClick);
		RegisterBtn(btnRemoveAds, OnBtnRemoveAdsClick);
		RegisterBtn(btnUpSpeed, OnBtnUpSpeedClick);
		RegisterBtn(btnUpBrake, OnBtnUpBrakeClick);
		RegisterBtn(btnUpFuel, OnBtnUpFuelClick);
		RegisterBtn(btnUpAcc, OnBtnUpAccClick);
		RegisterBtn(btnRank, OnBtnRankClick);
		RegisterBtn(btnLevel, OnBtnLevelClick);
		RegisterBtn(btnColor, ShowColor);
		RegisterBtn(btnApplyColor, OnBtnApplyColorClick);
		RegisterBtn(btnRate, GameManager.RateGame);
		RegisterBtn(btnShare, GameManager.ShareOther);
		RegisterBtn(btnSet, OnBtnSetClick);
		// The extra argument picks which external game OnBtnGameClick opens. Below, true and false
		// open and close the bonus screen with one handler.
		RegisterBtn(btnGame1, OnBtnGameClick, 1);
		RegisterBtn(btnGame2, OnBtnGameClick, 2);
		RegisterBtn(btnBonus, ShowBonus, true);
		RegisterBtn(btnBonusBack, ShowBonus, false);
		RegisterBtn(btnBonusStart, BonusStart);
		RegisterBtn(btnOpenShopPanel1, OnBtnOpenShopClick);
		RegisterBtn(btnOpenShopPanel2, OnBtnOpenShopClick);
		RegisterBtn(btnGift, OnBtnGiftClick);
		// The reference layout is 854x480 (about 1.779). The scale only acts as a flag: it is nonzero
		// when the screen is narrower than that.
		float width = 854f;
		float height = 480f;
		float widthScreen = 0f;
		float heightScreen = 0f;
		float scale = 0f;
		widthScreen = Screen.width;
		heightScreen = Screen.height;
		float wh = width / height;
		float wh2 = widthScreen / heightScreen;
		// On 800x480 (1.667) the screen is narrower, so the scaler matches width. On 2340x1080
		// (2.167) scale stays 0, so it matches height.
		if (wh2 < wh)
		{
			scale = wh / wh2;
		}
		// Requires a CanvasScaler on this panel's parent object.
		CanvasScaler cs = transform.parent.GetComponent<CanvasScaler>();
		if (scale == 0f)
		{
			cs.matchWidthOrHeight = 1f;
		}
		else
		{
			cs.matchWidthOrHeight = 0f;
		}
	}

	private void OnBtnGiftClick()
	{
		SoundManager.Instance.PlayAudio("click");
		PanelBase<ShopView>.Instance.ShowShopimgSpecialPanel();
	}

	private void OnBtnOpenShopClick()
	{
		SoundManager.Instance.PlayAudio("click");
		PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
	}

	private void OnBtnRemoveAdsClick()
	{
		SoundManager.Instance.PlayAudio("click");
		StoreClass.storeClass.DoIapPurchase("removeads");
	}

	/// <summary>
	/// Destroys the display car so it does not linger in the scene while the menu is up, then hides
	/// the stage and this panel.
	/// </summary>
	private void OnBtnBackClick()
	{
		SoundManager.Instance.PlayAudio("click");
		DestroyCar();
		CarPos.transform.parent.gameObject.SetActive(false);
		UIGameObject.SetActive(false);
		PanelBase<MenuView>.Instance.ShowPanel();
	}

	private void OnBtnNextClick()
	{
		SoundManager.Instance.PlayAudio("click");
		PanelBase<MapView>.Instance.ShowPanel();
		PanelBase<MapView>.Instance.ShowScene();
		PanelBase<PopularizeView>.Instance.ShowPanel();
	}

	/// <summary>
	/// Shows the car id returned by GetNextCar and uses CarManager.currentCar for the labels. It
	/// then drops any unapplied color preview by resetting currentColor to the car's saved color.
	/// </summary>
	private void ShowNextCar()
	{
		SoundManager.Instance.PlayAudio("click");
		ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	/// <summary>
	/// Same as ShowNextCar, stepping the other way through GetPreCar.
	/// </summary>
	private void ShowPreCar()
	{
		SoundManager.Instance.PlayAudio("click");
		ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	/// <summary>
	/// The car's CoinsOrDia flag selects the wallet: true charges coins, false charges tickets,
	/// which the messages call diamonds. The car is unlocked, the lock/next buttons are swapped and
	/// the matching balance label is refreshed only when the charge call returns true.
	/// </summary>
	private void OnBtnBuyCarClick()
	{
		SoundManager.Instance.PlayAudio("click");
		if (CarManager.Instance.currentCar.CoinsOrDia)
		{
			if (PlayerManager.Instance.GetCoins(CarManager.Instance.currentCar.price))
			{
				CarManager.Instance.currentCar.Locked = false;
				Lock = CarManager.Instance.currentCar.Locked;
				UpdateCoin();
				MessageWindow.Instance.ShowMessage("Unlock Success");
			}
			else
			{
				MessageWindow.Instance.ShowMessage("NOT Enough Coins");
			}
		}
		else if (PlayerManager.Instance.GetTickets(CarManager.Instance.currentCar.price))
		{
			CarManager.Instance.currentCar.Locked = false;
			Lock = CarManager.Instance.currentCar.Locked;
			UpdateTickets();
			MessageWindow.Instance.ShowMessage("Unlock Success");
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Enough Diamond");
		}
	}

	/// <summary>
	/// Discards the preview: ShowCarColor repaints the body with the car's saved color before the
	/// picker is toggled closed.
	/// </summary>
	private void OnBtnColorCloseClick()
	{
		SoundManager.Instance.PlayAudio("click");
		ShowCarColor();
		ShowOrHideColor();
	}

	/// <summary>
	/// The four stat handlers share these upgrade rules. A locked car, or one at level 4, is
	/// refused before any charge. Otherwise the cost is read from the stat's table at [car
	/// id][current level], so levels 0 to 3 each have a price. For example, at SpeedLevel 2 the
	/// price is upMaxSpeed[id][2], and success raises the level to 3. If the charge fails, the shop
	/// opens at its first page.
	/// </summary>
	private void OnBtnUpSpeedClick()
	{
		if (CarManager.Instance.currentCar.Locked)
		{
			MessageWindow.Instance.ShowMessage("Locked");
		}
		else if (CarManager.Instance.currentCar.SpeedLevel == 4)
		{
			MessageWindow.Instance.ShowMessage("Highest Level");
		}
		else if (CarManager.Instance.currentCar.CoinsOrDia)
		{
			if (PlayerManager.Instance.GetCoins(GameData.upMaxSpeed[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.SpeedLevel]))
			{
				// The level rises only after payment succeeds, and UpdateInfo then redraws the
				// stats and the next price for the new level.
				CarManager.Instance.currentCar.SpeedLevel++;
				UpdateInfo(CarManager.Instance.currentCar);
				UpdateCoin();
				MessageWindow.Instance.ShowMessage("Upgrade Success");
			}
			else
			{
				MessageWindow.Instance.ShowMessage("NOT Enough Coins");
				PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
			}
		}
		else if (PlayerManager.Instance.GetTickets(GameData.upMaxSpeed[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.SpeedLevel]))
		{
			CarManager.Instance.currentCar.SpeedLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateTickets();
			MessageWindow.Instance.ShowMessage("Upgrade Success");
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Diamond");
			PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
		}
	}

	/// <summary>
	/// Same flow as OnBtnUpSpeedClick, using BrakeLevel and the upBrake table.
	/// </summary>
	private void OnBtnUpBrakeClick()
	{
		if (CarManager.Instance.currentCar.Locked)
		{
			MessageWindow.Instance.ShowMessage("Locked");
		}
		else if (CarManager.Instance.currentCar.BrakeLevel == 4)
		{
			MessageWindow.Instance.ShowMessage("Highest Level");
		}
		else if (CarManager.Instance.currentCar.CoinsOrDia)
		{
			if (PlayerManager.Instance.GetCoins(GameData.upBrake[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.BrakeLevel]))
			{
				CarManager.Instance.currentCar.BrakeLevel++;
				UpdateInfo(CarManager.Instance.currentCar);
				UpdateCoin();
				MessageWindow.Instance.ShowMessage("Upgrade Success");
			}
			else
			{
				MessageWindow.Instance.ShowMessage("NOT Enough Coins");
				PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
			}
		}
		else if (PlayerManager.Instance.GetTickets(GameData.upBrake[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.BrakeLevel]))
		{
			CarManager.Instance.currentCar.BrakeLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateTickets();
			MessageWindow.Instance.ShowMessage("Upgrade Success");
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Enough Diamond");
			PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
		}
	}

	/// <summary>
	/// Same flow as OnBtnUpSpeedClick, using FuelLevel and the upFuel table.
	/// </summary>
	private void OnBtnUpFuelClick()
	{
		if (CarManager.Instance.currentCar.Locked)
		{
			MessageWindow.Instance.ShowMessage("Locked");
		}
		else if (CarManager.Instance.currentCar.FuelLevel == 4)
		{
			MessageWindow.Instance.ShowMessage("Highest Level");
		}
		else if (CarManager.Instance.currentCar.CoinsOrDia)
		{
			if (PlayerManager.Instance.GetCoins(GameData.upFuel[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.FuelLevel]))
			{
				CarManager.Instance.currentCar.FuelLevel++;
				UpdateInfo(CarManager.Instance.currentCar);
				UpdateCoin();
				MessageWindow.Instance.ShowMessage("Upgrade Success");
			}
			else
			{
				MessageWindow.Instance.ShowMessage("NOT Enough Coins");
				PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
			}
		}
		else if (PlayerManager.Instance.GetTickets(GameData.upFuel[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.FuelLevel]))
		{
			CarManager.Instance.currentCar.FuelLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateTickets();
			MessageWindow.Instance.ShowMessage("Upgrade Success");
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Enough Diamond");
			PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
		}
	}

	/// <summary>
	/// Same flow as OnBtnUpSpeedClick, using AccLevel and the upAcc table.
	/// </summary>
	private void OnBtnUpAccClick()
	{
		if (CarManager.Instance.currentCar.Locked)
		{
			MessageWindow.Instance.ShowMessage("Locked");
		}
		else if (CarManager.Instance.currentCar.AccLevel == 4)
		{
			MessageWindow.Instance.ShowMessage("Highest Level");
		}
		else if (CarManager.Instance.currentCar.CoinsOrDia)
		{
			if (PlayerManager.Instance.GetCoins(GameData.upAcc[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.AccLevel]))
			{
				CarManager.Instance.currentCar.AccLevel++;
				UpdateInfo(CarManager.Instance.currentCar);
				UpdateCoin();
				MessageWindow.Instance.ShowMessage("Upgrade Success");
			}
			else
			{
				MessageWindow.Instance.ShowMessage("NOT Enough Coins");
				PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
			}
		}
		else if (PlayerManager.Instance.GetTickets(GameData.upAcc[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.AccLevel]))
		{
			CarManager.Instance.currentCar.AccLevel++;
			UpdateInfo(CarManager.Instance.currentCar);
			UpdateTickets();
			MessageWindow.Instance.ShowMessage("Upgrade Success");
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Enough Diamond");
			PanelBase<ShopView>.Instance.ShowShopNomalPanel(0);
		}
	}

	private void OnBtnRankClick()
	{
		SoundManager.Instance.PlayAudio("click");
		GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MaxScore, 1);
	}

	private void OnBtnLevelClick()
	{
		SoundManager.Instance.PlayAudio("click");
		GameManager.ShowAchievementsRequested(PlayerManager.Instance.MaxScore);
	}

	/// <summary>
	/// The picker opens only for unlocked cars, so previews and paid colors apply only to owned
	/// cars.
	/// </summary>
	private void ShowColor()
	{
		SoundManager.Instance.PlayAudio("click");
		if (CarManager.Instance.currentCar.Locked)
		{
			MessageWindow.Instance.ShowMessage("Locked");
		}
		else
		{
			ShowOrHideColor();
		}
	}

	/// <summary>
	/// Applying costs a flat 500 coins. On success the color is saved in PreviewLabs.PlayerPrefs,
	/// keyed by the car's name, and copied onto the Car record so later browsing shows it; then the
	/// picker closes. On failure the preview stays on the body.
	/// </summary>
	private void OnBtnApplyColorClick()
	{
		SoundManager.Instance.PlayAudio("click");
		if (PlayerManager.Instance.GetCoins(500))
		{
			PreviewLabs.PlayerPrefs.SetColor(CarManager.Instance.currentCar.name, CarManager.Instance.currentColor);
			UpdateCoin();
			CarManager.Instance.currentCar.color = CarManager.Instance.currentColor;
			MessageWindow.Instance.ShowMessage("Success");
			ShowOrHideColor();
		}
		else
		{
			MessageWindow.Instance.ShowMessage("NOT Enough Coins");
		}
	}

	private void OnBtnSetClick()
	{
		SoundManager.Instance.PlayAudio("click");
		if (imgColor.gameObject.activeSelf)
		{
			imgColor.gameObject.SetActive(false);
		}
		PanelBase<SetView>.Instance.ShowSeting();
	}

	/// <summary>
	/// Ids other than 1 and 2 only play the click.
	/// </summary>
	private void OnBtnGameClick(int id)
	{
		SoundManager.Instance.PlayAudio("click");
		switch (id)
		{
		case 1:
			GameManager.OpenDownload("com.example.othergame1");
			break;
		case 2:
			GameManager.OpenDownload("com.example.othergame2");
			break;
		}
	}

	/// <summary>
	/// Showing the bonus screen hides the whole showroom container (CarPos's grandparent) and the
	/// back button, so the garage cannot be left while the bonus screen is up. Hiding it reverses
	/// all three.
	/// </summary>
	private void ShowBonus(bool isShow)
	{
		SoundManager.Instance.PlayAudio("click");
		if (isShow)
		{
			CarPos.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
			imgBonus.gameObject.SetActive(true);
			btnBack.gameObject.SetActive(false);
		}
		else
		{
			CarPos.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
			imgBonus.gameObject.SetActive(false);
			btnBack.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Preview only: tints the body material's _DiffuseColor and stores the tint in currentColor,
	/// which apply commits and close discards.
	/// </summary>
	private void OnBtnColorClick(Button btn)
	{
		SoundManager.Instance.PlayAudio("click");
		Color color = btn.image.color;
		playShare.bodyMaterial.SetColor("_DiffuseColor", color);
		CarManager.Instance.currentColor = color;
	}

	/// <summary>
	/// bonus.IsOK is checked first, and &amp;&amp; stops evaluation there, so no ticket is charged
	/// when the bonus game cannot start. A successful start costs one ticket.
	/// </summary>
	private void BonusStart()
	{
		SoundManager.Instance.PlayAudio("click");
		if (bonus.IsOK && PlayerManager.Instance.GetTickets(1))
		{
			bonus.StartBonusGame();
			UpdateTickets();
		}
	}

	/// <summary>
	/// Write-only flag: true shows the lock overlay and hides the next button, false does the
	/// reverse.
	/// </summary>
	private bool Lock
	{
		set
		{
			objLock.SetActive(value);
			objNext.SetActive(!value);
		}
	}

	private void ShowCurrCar()
	{
		ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	/// <summary>
	/// Order matters: the prefab must be spawned before its PlayShare is fetched, and playShare
	/// must be set before ShowCarColor paints it.
	/// </summary>
	private void ShowCar(int id, Car carInfo)
	{
		ShowCar(id);
		playShare = CurrCarObj.GetComponent<PlayShare>();
		ShowCarColor();
		UpdateInfo(carInfo);
	}

	/// <summary>
	/// Paints currentCar's saved color, not carInfo's, and resets the preview color to match.
	/// </summary>
	private void ShowCarColor()
	{
		playShare.bodyMaterial.SetColor("_DiffuseColor", CarManager.Instance.currentCar.color);
		CarManager.Instance.currentColor = CarManager.Instance.currentCar.color;
	}

	private void UpdateTickets()
	{
		txtPlayerTickets.text = PlayerManager.Instance.Tickets.ToString();
	}

	/// <summary>
	/// The display copy gets its AudioListener disabled so it adds no second listener to the scene.
	/// Its Rigidbody is made kinematic so physics does not move it off the stand. Parenting with
	/// worldPositionStays false, then resetting scale and position, seats it exactly at CarPos. id
	/// indexes GameContext's prefab array directly.
	/// </summary>
	private void ShowCar(int id)
	{
		DestroyCar();
		CurrCarObj = UnityEngine.Object.Instantiate(GameContext.gameContext.prefabs[id].gameObject);
		CurrCarObj.GetComponent<AudioListener>().enabled = false;
		Rigidbody rigi = CurrCarObj.GetComponent<Rigidbody>();
		rigi.isKinematic = true;
		CurrCarObj.transform.SetParent(CarPos.transform, false);
		CurrCarObj.transform.localScale = Vector3.one;
		CurrCarObj.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// A next price of 0 means the stat is maxed and shows "Max". The bars divide by fixed maxima:
	/// MaxSpeed 150 fills 150/200 = 0.75, and Brake 25 fills 25/50 = 0.5. Lock is applied last so
	/// the lock and next buttons match the car.
	/// </summary>
	private void UpdateInfo(Car car)
	{
		txtCarCoin.text = car.price.ToString();
		txtMaxSpeed.text = car.MaxSpeed.ToString();
		txtMaxFuel.text = car.Fuel.ToString();
		txtBrake.text = car.Brake.ToString();
		txtAcc.text = car.Acc.ToString();
		if (car.NextSpeedCoins != 0)
		{
			txtSpeedUpCoins.text = car.NextSpeedCoins.ToString();
		}
		else
		{
			txtSpeedUpCoins.text = "Max";
		}
		if (car.NextBrakeCoins != 0)
		{
			txtBrakeUpCoins.text = car.NextBrakeCoins.ToString();
		}
		else
		{
			txtBrakeUpCoins.text = "Max";
		}
		if (car.NextFuelCoins != 0)
		{
			txtFuelUpCoins.text = car.NextFuelCoins.ToString();
		}
		else
		{
			txtFuelUpCoins.text = "Max";
		}
		if (car.NextAccCoins != 0)
		{
			txtAccUpCoins.text = car.NextAccCoins.ToString();
		}
		else
		{
			txtAccUpCoins.text = "Max";
		}
		if (car.CoinsOrDia)
		{
			for (int i = 0; i < coinordiamond.Length; i++)
			{
				coinordiamond[i].sprite = coin;
			}
		}
		else
		{
			for (int j = 0; j < coinordiamond.Length; j++)
			{
				coinordiamond[j].sprite = diamond;
			}
		}
		imgSpeed.fillAmount = car.MaxSpeed / 200f;
		imgBrake.fillAmount = car.Brake / 50f;
		imgFuel.fillAmount = car.Fuel / 50f;
		imgAcc.fillAmount = car.Acc / 50f;
		Lock = car.Locked;
	}

	/// <summary>
	/// Unity's overloaded null check also treats an already destroyed object as null. Clearing the
	/// field keeps later calls from reusing it.
	/// </summary>
	private void DestroyCar()
	{
		if (null != CurrCarObj)
		{
			UnityEngine.Object.Destroy(CurrCarObj);
			CurrCarObj = null;
		}
	}

	/// <summary>
	/// Toggles on the picker's current visibility. Opening the picker hides the stats panel and the
	/// car arrows, so the car cannot change mid-preview; closing it restores them.
	/// </summary>
	private void ShowOrHideColor()
	{
		if (imgColor.gameObject.activeSelf)
		{
			btnPreCar.gameObject.SetActive(true);
			btnNextCar.gameObject.SetActive(true);
			imgColor.gameObject.SetActive(false);
			imgData.gameObject.SetActive(true);
		}
		else
		{
			btnPreCar.gameObject.SetActive(false);
			btnNextCar.gameObject.SetActive(false);
			imgColor.gameObject.SetActive(true);
			imgData.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The gift button is hidden only once all three gift flags are set. The panel is reset to the
	/// stats view with the arrows visible, in case it was last left with the picker open. BGM0
	/// starts only if no music is already playing.
	/// </summary>
	public void ShowPanel()
	{
		if (PlayerManager.Instance.Gift2 && PlayerManager.Instance.Gift1 && PlayerManager.Instance.Gift0)
		{
			btnGift.gameObject.SetActive(false);
		}
		if (PlayerManager.Instance.RemoveAds)
		{
			btnRemoveAds.gameObject.SetActive(false);
		}
		UIGameObject.SetActive(true);
		CarPos.transform.parent.gameObject.SetActive(true);
		ShowCurrCar();
		UpdateCoin();
		UpdateTickets();
		if (SoundManager.Instance != null && !SoundManager.Instance.musicAudioCSource.isPlaying)
		{
			SoundManager.Instance.PlayBGM("BGM0");
		}
		imgData.gameObject.SetActive(true);
		imgColor.gameObject.SetActive(false);
		btnNextCar.gameObject.SetActive(true);
		btnPreCar.gameObject.SetActive(true);
		GameMgr.bp = BackPanel.Normal;
	}

	/// <summary>
	/// Hides both the UI and the car stage but keeps the display car alive, unlike the back button.
	/// </summary>
	public override void Hide()
	{
		UIGameObject.SetActive(false);
		CarPos.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Reads the current balance from PlayerManager. Call it after any change to the coin count.
	/// </summary>
	public void UpdateCoin()
	{
		txtPlayerCoin.text = PlayerManager.Instance.Coins.ToString();
	}
}
