/*
 * Keeps one vehicle's saved state: whether it is locked, its four upgrade levels, its color and
 * its price. Upgrade levels are read from PreviewLabs.PlayerPrefs when the object is built, and
 * each setter writes its level back. Stats and next-upgrade costs are not stored; they are looked
 * up in GameData tables indexed by the car id and the current level.
 */
using PreviewLabs;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class Car
{
	/// <summary>
	/// Save keys are formed by appending the id to these prefixes, e.g. id 3 gives "C.active3" and
	/// "INT_SPEEDLEVEL3".
	/// </summary>
	public const string STR_CARACTIVE = "C.active";

	public const string INT_SPEEDLEVEL = "INT_SPEEDLEVEL";

	public const string INT_BRAKELEVEL = "INT_BRAKELEVEL";

	public const string INT_FUELLEVEL = "INT_FUELLEVEL";

	public const string INT_ACCLEVEL = "INT_ACCLEVEL";

	public const string STR_COLOR = "STR_COLOR";

	public float brakePower;

	public float currentFuel;

	public float currentSpeed;

	public float enginePower;

	public int id;

	private bool locked;

	private int fuelLevel;

	private int speedLevel;

	private int brakeLevel;

	private int accLevel;

	public float maxSteerAngle;

	public Color color;

	public string name;

	public int price;

	private bool coinsOrDia;

	/// <summary>
	/// Only this setter calls Flush; the level setters below leave their writes to a later flush.
	/// </summary>
	public bool Locked
	{
		get
		{
			return locked;
		}
		set
		{
			locked = value;
			PlayerPrefs.SetBool(STR_CARACTIVE + id, value);
			PlayerPrefs.Flush();
		}
	}

	public int SpeedLevel
	{
		get
		{
			return speedLevel;
		}
		set
		{
			speedLevel = value;
			PlayerPrefs.SetInt(INT_SPEEDLEVEL + id, value);
		}
	}

	public int BrakeLevel
	{
		get
		{
			return brakeLevel;
		}
		set
		{
			brakeLevel = value;
			PlayerPrefs.SetInt(INT_BRAKELEVEL + id, value);
		}
	}

	public int FuelLevel
	{
		get
		{
			return fuelLevel;
		}
		set
		{
			fuelLevel = value;
			PlayerPrefs.SetInt(INT_FUELLEVEL + id, value);
		}
	}

	public int AccLevel
	{
		get
		{
			return accLevel;
		}
		set
		{
			accLevel = value;
			PlayerPrefs.SetInt(INT_ACCLEVEL + id, value);
		}
	}

	/// <summary>
	/// Returns the entry at the current level in the upgrade table, or 0 once the level has reached
	/// the table's length.
	/// </summary>
	public int NextSpeedCoins
	{
		get
		{
			if (SpeedLevel < GameData.upMaxSpeed[id].Length)
			{
				return GameData.upMaxSpeed[id][SpeedLevel];
			}
			return 0;
		}
	}

	public int NextBrakeCoins
	{
		get
		{
			if (BrakeLevel < GameData.upBrake[id].Length)
			{
				return GameData.upBrake[id][brakeLevel];
			}
			return 0;
		}
	}

	public int NextFuelCoins
	{
		get
		{
			if (FuelLevel < GameData.upFuel[id].Length)
			{
				return GameData.upFuel[id][FuelLevel];
			}
			return 0;
		}
	}

	public int NextAccCoins
	{
		get
		{
			if (AccLevel < GameData.upAcc[id].Length)
			{
				return GameData.upAcc[id][AccLevel];
			}
			return 0;
		}
	}

	/// <summary>
	/// Not range-checked: the level must be a valid index into the car's stat table.
	/// </summary>
	public float MaxSpeed
	{
		get
		{
			return GameData.carSpeed[id][speedLevel];
		}
	}

	public float Brake
	{
		get
		{
			return GameData.carBrake[id][brakeLevel];
		}
	}

	public float Fuel
	{
		get
		{
			return GameData.carFuel[id][fuelLevel];
		}
	}

	public float Acc
	{
		get
		{
			return GameData.carAcc[id][accLevel];
		}
	}

	public bool CoinsOrDia
	{
		get
		{
			return coinsOrDia;
		}
	}

	public Car(int id)
	{
		this.id = id;
		name = "CarOK" + id;
		// Defaults to true, so a car with no saved entry starts locked.
		locked = PlayerPrefs.GetBool(STR_CARACTIVE + id, true);
		speedLevel = PlayerPrefs.GetInt(INT_SPEEDLEVEL + id, 0);
		brakeLevel = PlayerPrefs.GetInt(INT_BRAKELEVEL + id, 0);
		fuelLevel = PlayerPrefs.GetInt(INT_FUELLEVEL + id, 0);
		accLevel = PlayerPrefs.GetInt(INT_ACCLEVEL + id, 0);
		// The color is saved under "CarOK" plus the id; when nothing is saved, the prefab's
		// "_DiffuseColor" is used, so GameContext.gameContext must already be set.
		color = PlayerPrefs.GetColor("CarOK" + id, GameContext.gameContext.prefabs[id].bodyMaterial.GetColor("_DiffuseColor"));
		// CoinsOrDia is true only when the table entry is 0.
		coinsOrDia = (GameData.coinsOrDia[id] == 0);
		price = GameData.price[id];
	}
}
