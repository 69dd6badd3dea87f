using PreviewLabs;

public class Map
{
	public enum Type
	{
		One,
		Two,
		Timer,
		No
	}

	public const string STR_MAPLOCKED = "STR_MAPLOCKED";

	public int Id;

	public int Price;

	public Type type;

	private bool locked;

	// A map that costs nothing is open from the first run.
	public Map(int id, int price)
	{
		Id = id;
		Price = price;
		locked = PlayerPrefs.GetBool(STR_MAPLOCKED + id, price > 0);
	}

	public bool Locked
	{
		get
		{
			return locked;
		}
		set
		{
			locked = value;
			PlayerPrefs.SetBool(STR_MAPLOCKED + Id, value);
			PlayerPrefs.Flush();
		}
	}
}
