using System.Collections.Generic;

// The maps; Id n is the scene "Play" + n.
public class MapManager
{
	public static MapManager Instance;

	public List<Map> mapList = new List<Map> { new Map(0, 0), new Map(1, 3000), new Map(2, 6000) };

	public Map currentMap;

	public MapManager()
	{
		Instance = this;
		currentMap = mapList[0];
	}
}
