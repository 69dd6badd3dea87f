using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build's scenes as the editor would lay them out: Garage (index 0), then Play0-Play2.
/// A null public field of a scene object gets a child named after it (arrays three of them).
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Prefabs are made once per registration, on the first Garage load.
		PlayShare[] prefabs = null;
		GameObject[] ais = null;
		EngineHost.RegisterScene("Garage", () =>
		{
			// First, so that its Awake makes the managers before the panels wake.
			GameContext context = Add<GameContext>(null);
			if (prefabs == null)
			{
				prefabs = Enumerable.Range(0, GameData.price.Length).Select(MakeCar).ToArray();
				ais = Enumerable.Range(0, 3).Select(MakeTraffic).ToArray();
			}
			context.prefabs = prefabs;
			context.ais = ais;
			Garage();
		});
		for (int i = 0; i < 3; i++)
		{
			EngineHost.RegisterScene("Play" + i, Race);
		}
	}

	static void Garage()
	{
		Add<StoreClass>(null);
		Add<SocialAndroid>(null);
		Wire(Add<SoundManager>(null));
		Transform canvas = Canvas();
		// The 3D stage holds the garage's car: World / Stage / CarPos.
		GameObject stage = Obj("Stage", Obj("World", null).transform);
		GameObject carPos = Obj("CarPos", stage.transform);
		stage.SetActive(false);
		MessageWindow window = Add<MessageWindow>(canvas, "messageWindow");
		Wire(window);
		Panel<MenuView>(canvas, (v, ui) => v.messageWindow = window);
		CarsView cars = Panel<CarsView>(canvas, (v, ui) => v.CarPos = carPos);
		Color[] colors = { Color.red, Color.blue, Color.yellow };
		for (int i = 0; i < cars.btnColors.Length; i++)
		{
			cars.btnColors[i].image.color = colors[i];
		}
		Hide(cars.imgColor, cars.imgBonus);
		MapView map = Panel<MapView>(canvas, (v, ui) =>
		{
			v.carContatiner = stage;
			v.load = Add<LoadImg>(ui, "load").gameObject;
			// The lock buttons that ShowScene switches are the ones that unlock.
			Transform scene = (v.imgScene = Make<Image>("imgScene", ui)).transform;
			v.btnLockeds = new[] { v.btnLocked0 = Make<Button>("btnLocked0", scene), v.btnLocked1 = Make<Button>("btnLocked1", scene), v.btnLocked2 = Make<Button>("btnLocked2", scene) };
		});
		map.load.SetActive(false);
		Hide(map.imgType);
		Panel<PopularizeView>(canvas);
		Panel<ShopView>(canvas);
		Panel<SetView>(canvas);
		Panel<ShareView>(canvas);
	}

	static void Race()
	{
		GamePlay play = Add<GamePlay>(null);
		play.CameraFollow3 = Obj("CameraFollow3", null).transform;
		play.spawnParent = Add<SpawnParent>(null);
		play.triggerScoreCar = Obj("triggerScoreCar", null);
		Wire(play);
		Add<InputSystem>(null);
		Add<PoolW>(null);
		Transform canvas = Canvas();
		GameView game = Panel<GameView>(canvas, null, true);
		// GameView dispatches its held buttons by object name.
		game.btnBrakeA.name = "btnBrakeA1";
		Hide(Panel<GameInfoView>(canvas, null, true).imgHighSpeed);
		Hide(Panel<PauseView>(canvas).imgSet);
		OverView over = Panel<OverView>(canvas);
		Hide(over.imgCrashed, over.imgOver, over.imgCarUp, over.imgBroken);
	}

	static PlayShare MakeCar(int id)
	{
		GameObject go = Obj("Car" + id, null);
		PlayShare share = go.AddComponent<PlayShare>();
		share.bodyMaterial = new Material { name = "Body" + id };
		share.bodyMaterial.SetColor("_DiffuseColor", Color.white);
		LineCarControl car = go.AddComponent<LineCarControl>();
		car.rigi = go.AddComponent<Rigidbody>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(2f, 1.5f, 4.5f);
		car.collider = box;
		go.AddComponent<AudioListener>();
		car.lineCarAudio = go.AddComponent<LineCarAudio>();
		Wire(car.lineCarAudio);
		Wire(car);
		Wire(share);
		car.flame.SetActive(false);
		car.rearLight.SetActive(false);
		EngineHost.MakeAsset(go);
		return share;
	}

	static GameObject MakeTraffic(int i)
	{
		GameObject go = Obj("ai" + i, null);
		go.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4.5f);
		EngineHost.MakeAsset(go);
		return go;
	}

	static Transform Canvas()
	{
		GameObject go = Obj("Canvas", null, true);
		go.AddComponent<CanvasScaler>();
		return go.transform;
	}

	// A panel under the canvas: its UIGameObject child first, then its fields under that.
	static T Panel<T>(Transform canvas, Action<T, Transform> layout = null, bool show = false) where T : Component, new()
	{
		T view = Add<T>(canvas);
		GameObject ui = Obj("UIGameObject", view.transform);
		typeof(T).GetField("UIGameObject").SetValue(view, ui);
		layout?.Invoke(view, ui.transform);
		Wire(view);
		ui.SetActive(show);
		return view;
	}

	static void Hide(params Component[] parts)
	{
		foreach (Component c in parts)
		{
			c.gameObject.SetActive(false);
		}
	}

	static GameObject Obj(string name, Transform parent, bool rect = false)
	{
		GameObject go = rect || parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		go.transform.SetParent(parent, false);
		return go;
	}

	static T Add<T>(Transform parent, string name = null) where T : Component, new()
	{
		return Obj(name ?? typeof(T).Name, parent).AddComponent<T>();
	}

	static T Make<T>(string name, Transform parent)
	{
		return (T)Make(typeof(T), name, parent);
	}

	// The value a field of type t gets, or null for types the scene does not fill.
	static object Make(Type t, string name, Transform parent)
	{
		if (t == typeof(Sprite))
		{
			return new Sprite { name = name };
		}
		if (t == typeof(Material))
		{
			return new Material { name = name };
		}
		if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
		{
			return null;
		}
		GameObject go = Obj(name, parent);
		if (t == typeof(GameObject))
		{
			return go;
		}
		if (typeof(Transform).IsAssignableFrom(t))
		{
			return go.transform;
		}
		if (t == typeof(Button))
		{
			go.AddComponent<Image>();
		}
		Type made = t == typeof(Collider) ? typeof(BoxCollider) : t;
		Component c = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(made).Invoke(go, null);
		if (made.Namespace == null)
		{
			Wire(c);
		}
		return c;
	}

	// Fields that sit on a page of their panel (the page's field first), as the views switch them.
	static readonly string[] Pages =
	{
		"CarsView.objNext btnNext",
		"CarsView.objLock btnBuyCar",
		"CarsView.imgData btnUpSpeed btnUpBrake btnUpFuel btnUpAcc",
		"CarsView.imgColor btnColors btnApplyColor btnColorClose",
		"CarsView.imgBonus bonus btnBonusStart btnBonusBack",
		"MapView.imgScene btnMap0 btnMap1 btnMap2 txtMapPrices btnNext",
		"MapView.imgType btnType0 btnType1 btnType2 btnType3 txtTypeScores btnPlay",
		"ShopView.imgNomal btnDiamonds30 btnDiamonds65 btnDiamonds100 btnDiamonds165 btnDiamonds255 btnDiamonds520 btnDiamonds888 btnDiamonds1800",
		"ShopView.imgSpecial btnGift1 btnGift2 btnGift3",
		"PauseView.imgPause btnResume btnQuit btnShowSet btnRestart btnGame1 btnGame2 btnRank btnLevel",
		"PauseView.imgSet btnMirrors btnSound btnCloseSet txtMirrors txtSound imgSound imgMirrors dropCamera dropControl",
		"OverView.imgCrashed btnCancel btnFree",
		"OverView.imgOver btnRank btnMenu btnRestart btnLevel btnGame1 btnGame2 btnRate btnShare btnGarageGift btnGarageNextCar btnGarageUpCar"
	};

	// Fills each null public field: pages first, then the rest under their page, the panel's UIGameObject or the object.
	static void Wire(Component c)
	{
		Type type = c.GetType();
		GameObject ui = type.GetField("UIGameObject")?.GetValue(c) as GameObject;
		string[][] pages = Pages.Select(p => p.Split(' ')).Where(p => p[0].StartsWith(type.Name + ".")).ToArray();
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => pages.Any(p => p[0] == type.Name + "." + f.Name) ? 0 : 1))
		{
			string[] page = pages.FirstOrDefault(p => p.Contains(f.Name));
			object on = page == null ? null : type.GetField(page[0].Split('.')[1]).GetValue(c);
			Transform parent = on is GameObject g ? g.transform : on is Component pc ? pc.transform : ui != null ? ui.transform : c.transform;
			Type t = f.FieldType;
			if (f.GetValue(c) != null)
			{
				continue;
			}
			if (!t.IsArray)
			{
				object v = Make(t, f.Name, parent);
				if (v != null)
				{
					f.SetValue(c, v);
				}
			}
			else if (Make(t.GetElementType(), f.Name + 0, parent) is object first)
			{
				Array a = Array.CreateInstance(t.GetElementType(), 3);
				a.SetValue(first, 0);
				for (int i = 1; i < 3; i++)
				{
					a.SetValue(Make(t.GetElementType(), f.Name + i, parent), i);
				}
				f.SetValue(c, a);
			}
		}
	}
}
