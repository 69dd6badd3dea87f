using UnityEngine;

/// <summary>
/// Places traffic from PoolW at its position (GameMgr keeps it 100 m ahead of the player) in a random lane at intervals.
/// </summary>
public class SpawnParent : MonoBehaviour
{
	public float interval = 1.2f;

	private static readonly float[] lanes = { -4.5f, -1.5f, 1.5f, 4.5f };

	private float timer;

	public void SpawnCar()
	{
		timer -= Time.deltaTime;
		if (timer > 0f)
		{
			return;
		}
		timer = interval;
		float x = lanes[Random.Range(0, lanes.Length)];
		// On the two-way map the left lanes come the other way.
		bool oncoming = MapManager.Instance.currentMap.type == Map.Type.Two && x < 0f;
		PoolW.Instance.PlaceCar(transform.position + new Vector3(x, 0f, 0f), oncoming);
	}
}
