/*
 * Scene object that keeps a single instance alive across scene loads and builds the global manager
 * singletons when it wakes. It flushes PreviewLabs.PlayerPrefs when the app pauses or quits, which
 * also saves the Car level setters' unflushed writes. GetDia acts on a string id: it grants
 * diamonds, turns off ads, or unlocks sets of cars, then updates the UI.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{
	public static GameContext gameContext;

	/// <summary>
	/// Indexed by car id: Car's constructor reads prefabs[id].bodyMaterial, and the car count
	/// passed to CarManager is this array's length.
	/// </summary>
	public PlayShare[] prefabs;

	public GameObject[] ais;

	private void Awake()
	{
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming during play.
		Screen.sleepTimeout = -1;
		// A second copy arriving with a later scene destroys itself, so the first instance and its
		// references stay in use.
		if (gameContext)
		{
			Object.Destroy(gameObject);
			return;
		}
		// Assigned before the managers are built, because Car's constructor reads
		// gameContext.prefabs.
		gameContext = this;
		Object.DontDestroyOnLoad(gameObject);
		GameManager.SetPackage("com.racing.moto.mar.iracing");
		GameInterface gameInterfaceImp = new GameInterfaceImp();
		gameInterfaceImp.SetInterface(gameInterfaceImp);
		// Each manager is created only when its Instance is null, so reloading a scene does not
		// replace existing state.
		if (CarManager.Instance == null)
		{
			new CarManager(gameContext.prefabs.Length);
		}
		if (PlayerManager.Instance == null)
		{
			new PlayerManager();
		}
		if (SetManager.Instance == null)
		{
			new SetManager();
		}
		if (MapManager.Instance == null)
		{
			new MapManager();
		}
		if (GameMgr.Instance == null)
		{
			new GameMgr();
		}
		if(ResManager.Instance==null){
			new ResManager();
		}
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Flushes only on the pause event, not on resume.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			PreviewLabs.PlayerPrefs.Flush();
		}
	}

	private void OnApplicationQuit()
	{
		PreviewLabs.PlayerPrefs.Flush();
	}

	/// <summary>
	/// The eight diamond ids map in order to GameData.diamonds[0] through [7]; "65.diamonds", for
	/// example, adds GameData.diamonds[1]. Strings that match no case do nothing.
	/// </summary>
	public void GetDia(string str)
	{
		string text = "Get ";
		string text2 = " Diamonds";
		switch (str)
		{
		case "30.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[0] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[0]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "65.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[1] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[1]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "100.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[2] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[2]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "165.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[3] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[3]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "255.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[4] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[4]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "520.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[5] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[5]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "888.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[6] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[6]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "1800.diamonds":
			MessageWindow.Instance.ShowMessage(text + GameData.diamonds[7] + text2);
			PlayerManager.Instance.AddTickets(GameData.diamonds[7]);
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "removeads":
			PlayerManager.Instance.RemoveAds = true;
			PanelBase<CarsView>.Instance.btnRemoveAds.gameObject.SetActive(false);
			MessageWindow.Instance.ShowMessage("RemoveAds successfully");
			break;
		case "gift1":
			// Each Locked assignment writes and flushes the saved state for that car.
			CarManager.Instance.cars[4].Locked = false;
			CarManager.Instance.cars[6].Locked = false;
			PlayerManager.Instance.Gift0 = true;
			MessageWindow.Instance.ShowMessage("Get gift");
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "gift2":
			CarManager.Instance.cars[5].Locked = false;
			CarManager.Instance.cars[9].Locked = false;
			CarManager.Instance.cars[10].Locked = false;
			PlayerManager.Instance.Gift1 = true;
			MessageWindow.Instance.ShowMessage("Get gift");
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		case "gift3":
			// Unlocks every car in the manager's list, not a fixed set.
			for (int i = 0; i < CarManager.Instance.cars.Count; i++)
			{
				CarManager.Instance.cars[i].Locked = false;
			}
			PlayerManager.Instance.Gift2 = true;
			MessageWindow.Instance.ShowMessage("Get gift");
			PanelBase<ShopView>.Instance.HidePanel();
			break;
		}
	}
}
