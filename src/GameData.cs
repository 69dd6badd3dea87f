// One row per car id (GameContext.prefabs): 5 stat levels, then the 4 upgrade costs
// (in diamonds for the diamond-priced cars).
public static class GameData
{
	/// <summary>
	/// Each row rises 10 per level, and each car starts 4 above the car before it. Car 3 runs 132,
	/// 142, 152, 162, 172, and the last car reaches 200. Every table here has 11 rows, one for each
	/// entry in price.
	/// </summary>
	public static float[][] carSpeed =
	{
		new float[] { 120, 130, 140, 150, 160 },
		new float[] { 124, 134, 144, 154, 164 },
		new float[] { 128, 138, 148, 158, 168 },
		new float[] { 132, 142, 152, 162, 172 },
		new float[] { 136, 146, 156, 166, 176 },
		new float[] { 140, 150, 160, 170, 180 },
		new float[] { 144, 154, 164, 174, 184 },
		new float[] { 148, 158, 168, 178, 188 },
		new float[] { 152, 162, 172, 182, 192 },
		new float[] { 156, 166, 176, 186, 196 },
		new float[] { 160, 170, 180, 190, 200 }
	};

	/// <summary>
	/// Each level adds 3, and each car starts 2 higher than the one before, so car 0 goes from 18
	/// to 30 and car 10 from 38 to 50.
	/// </summary>
	public static float[][] carBrake =
	{
		new float[] { 18, 21, 24, 27, 30 },
		new float[] { 20, 23, 26, 29, 32 },
		new float[] { 22, 25, 28, 31, 34 },
		new float[] { 24, 27, 30, 33, 36 },
		new float[] { 26, 29, 32, 35, 38 },
		new float[] { 28, 31, 34, 37, 40 },
		new float[] { 30, 33, 36, 39, 42 },
		new float[] { 32, 35, 38, 41, 44 },
		new float[] { 34, 37, 40, 43, 46 },
		new float[] { 36, 39, 42, 45, 48 },
		new float[] { 38, 41, 44, 47, 50 }
	};

	/// <summary>
	/// Each level adds 1, and cars share their base value in groups: ids 0-3 start at 3, ids 4-6 at
	/// 4, ids 7-9 at 5, and id 10 at 6.
	/// </summary>
	public static float[][] carFuel =
	{
		new float[] { 3, 4, 5, 6, 7 },
		new float[] { 3, 4, 5, 6, 7 },
		new float[] { 3, 4, 5, 6, 7 },
		new float[] { 3, 4, 5, 6, 7 },
		new float[] { 4, 5, 6, 7, 8 },
		new float[] { 4, 5, 6, 7, 8 },
		new float[] { 4, 5, 6, 7, 8 },
		new float[] { 5, 6, 7, 8, 9 },
		new float[] { 5, 6, 7, 8, 9 },
		new float[] { 5, 6, 7, 8, 9 },
		new float[] { 6, 7, 8, 9, 10 }
	};

	/// <summary>
	/// Each level adds 4, and each car starts 2 higher, so car 0 goes from 14 to 30 and car 10 from
	/// 34 to 50.
	/// </summary>
	public static float[][] carAcc =
	{
		new float[] { 14, 18, 22, 26, 30 },
		new float[] { 16, 20, 24, 28, 32 },
		new float[] { 18, 22, 26, 30, 34 },
		new float[] { 20, 24, 28, 32, 36 },
		new float[] { 22, 26, 30, 34, 38 },
		new float[] { 24, 28, 32, 36, 40 },
		new float[] { 26, 30, 34, 38, 42 },
		new float[] { 28, 32, 36, 40, 44 },
		new float[] { 30, 34, 38, 42, 46 },
		new float[] { 32, 36, 40, 44, 48 },
		new float[] { 34, 38, 42, 46, 50 }
	};

	/// <summary>
	/// The nth cost is n times the first: car 1 pays 300, 600, 900, then 1200. Rows 8-10 are the
	/// cars that coinsOrDia marks as diamond cars, which explains their small numbers.
	/// </summary>
	public static int[][] upMaxSpeed =
	{
		new int[] { 200, 400, 600, 800 },
		new int[] { 300, 600, 900, 1200 },
		new int[] { 400, 800, 1200, 1600 },
		new int[] { 500, 1000, 1500, 2000 },
		new int[] { 600, 1200, 1800, 2400 },
		new int[] { 700, 1400, 2100, 2800 },
		new int[] { 800, 1600, 2400, 3200 },
		new int[] { 900, 1800, 2700, 3600 },
		new int[] { 5, 10, 15, 20 },
		new int[] { 6, 12, 18, 24 },
		new int[] { 8, 16, 24, 32 }
	};

	/// <summary>
	/// The coin cars start at 150 and each later car starts 100 higher; each row is again 1, 2, 3
	/// and 4 times its first cost.
	/// </summary>
	public static int[][] upBrake =
	{
		new int[] { 150, 300, 450, 600 },
		new int[] { 250, 500, 750, 1000 },
		new int[] { 350, 700, 1050, 1400 },
		new int[] { 450, 900, 1350, 1800 },
		new int[] { 550, 1100, 1650, 2200 },
		new int[] { 650, 1300, 1950, 2600 },
		new int[] { 750, 1500, 2250, 3000 },
		new int[] { 850, 1700, 2550, 3400 },
		new int[] { 4, 8, 12, 16 },
		new int[] { 5, 10, 15, 20 },
		new int[] { 7, 14, 21, 28 }
	};

	/// <summary>
	/// The coin cars start at 250 and step up by 100 per car, while the diamond rows start at 6, 7
	/// and 9.
	/// </summary>
	public static int[][] upFuel =
	{
		new int[] { 250, 500, 750, 1000 },
		new int[] { 350, 700, 1050, 1400 },
		new int[] { 450, 900, 1350, 1800 },
		new int[] { 550, 1100, 1650, 2200 },
		new int[] { 650, 1300, 1950, 2600 },
		new int[] { 750, 1500, 2250, 3000 },
		new int[] { 850, 1700, 2550, 3400 },
		new int[] { 950, 1900, 2850, 3800 },
		new int[] { 6, 12, 18, 24 },
		new int[] { 7, 14, 21, 28 },
		new int[] { 9, 18, 27, 36 }
	};

	/// <summary>
	/// The coin cars start at 180 and step up by 100 per car, and every row is made of multiples of
	/// its first cost.
	/// </summary>
	public static int[][] upAcc =
	{
		new int[] { 180, 360, 540, 720 },
		new int[] { 280, 560, 840, 1120 },
		new int[] { 380, 760, 1140, 1520 },
		new int[] { 480, 960, 1440, 1920 },
		new int[] { 580, 1160, 1740, 2320 },
		new int[] { 680, 1360, 2040, 2720 },
		new int[] { 780, 1560, 2340, 3120 },
		new int[] { 880, 1760, 2640, 3520 },
		new int[] { 5, 10, 15, 20 },
		new int[] { 6, 12, 18, 24 },
		new int[] { 8, 16, 24, 32 }
	};

	// 0: priced in coins, 1: in diamonds.
	public static int[] coinsOrDia = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1 };

	/// <summary>
	/// Car 0 is free. Ids 8-10 are priced in diamonds, so 60 means 60 diamonds. The example scene
	/// builds one prefab for each entry in this array.
	/// </summary>
	public static int[] price = { 0, 3000, 6000, 10000, 15000, 20000, 28000, 36000, 60, 90, 150 };

	// The diamond packs, in StoreClass's order.
	public static int[] diamonds = { 30, 65, 100, 165, 255, 520, 888, 1800 };
}
