using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The traffic pool: inactive cars are free. Active cars drive along z; passing one scores.
/// </summary>
public class PoolW : MonoBehaviour
{
	public static PoolW Instance;

	private List<GameObject> cars = new List<GameObject>();

	private List<bool> oncoming = new List<bool>();

	private List<bool> passed = new List<bool>();

	private void Awake()
	{
		Instance = this;
	}

	public void Init(GameObject[] ais)
	{
		for (int i = 0; i < GameMgr.Instance.aiNum; i++)
		{
			GameObject car = Object.Instantiate(ais[i % ais.Length]);
			car.SetActive(false);
			cars.Add(car);
			oncoming.Add(false);
			passed.Add(false);
		}
	}

	/// <summary>
	/// Places a free car at pos, driving toward -z when back; none when the pool is empty or the lane there is taken.
	/// </summary>
	public void PlaceCar(Vector3 pos, bool back)
	{
		int free = -1;
		for (int i = 0; i < cars.Count; i++)
		{
			Vector3 p = cars[i].transform.position;
			if (!cars[i].activeSelf)
			{
				if (free < 0)
				{
					free = i;
				}
			}
			else if (Mathf.Abs(p.x - pos.x) < 1f && Mathf.Abs(p.z - pos.z) < 10f)
			{
				return;
			}
		}
		if (free < 0)
		{
			return;
		}
		cars[free].transform.position = pos;
		cars[free].transform.rotation = Quaternion.Euler(0f, back ? 180f : 0f, 0f);
		oncoming[free] = back;
		passed[free] = false;
		cars[free].SetActive(true);
	}

	public void HideAICar(GameObject obj)
	{
		obj.SetActive(false);
	}

	private void Update()
	{
		if (cars.Count == 0)
		{
			return;
		}
		GameMgr gameMgr = GameMgr.Instance;
		Vector3 player = gameMgr.triggerScoreCar.transform.position;
		float step = gameMgr.aiSpeed * Time.deltaTime;
		bool scored = false;
		for (int i = 0; i < cars.Count; i++)
		{
			if (!cars[i].activeSelf)
			{
				continue;
			}
			Vector3 pos = cars[i].transform.position;
			pos.z += oncoming[i] ? -step : step;
			cars[i].transform.position = pos;
			float dz = pos.z - player.z;
			if (!passed[i] && dz < 0f)
			{
				passed[i] = true;
				// Nothing counts once the race is over.
				if (!gameMgr.over)
				{
					gameMgr.score += 1;
					gameMgr.coins += 10;
					if (Mathf.Abs(pos.x - player.x) < 2.5f)
					{
						gameMgr.miss += 1;
						gameMgr.score += 1;
					}
					scored = true;
				}
			}
			// Far behind, or far ahead of a slow player: back to the pool.
			if (dz < -30f || dz > 150f)
			{
				cars[i].SetActive(false);
			}
		}
		if (scored)
		{
			gameMgr.UpdateScore();
		}
	}
}
