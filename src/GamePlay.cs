using UnityEngine;

/// <summary>
/// Starts a race: creates the current car at the start line (this transform), hands it to GameMgr and runs the race each frame.
/// </summary>
public class GamePlay : MonoBehaviour
{
	public static GamePlay Instance;

	public Transform CameraFollow3;

	public Vector3 follow = new Vector3(0f, 3f, 8f);

	public SpawnParent spawnParent;

	public GameObject triggerScoreCar;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		Car car = CarManager.Instance.currentCar;
		PlayShare playShare = Object.Instantiate(GameContext.gameContext.prefabs[car.id]);
		playShare.transform.position = transform.position;
		playShare.bodyMaterial.SetColor("_DiffuseColor", car.color);
		GameMgr gameMgr = GameMgr.Instance;
		gameMgr.lineCarControl = playShare.GetComponent<LineCarControl>();
		gameMgr.spawnParent = spawnParent;
		gameMgr.triggerScoreCar = triggerScoreCar;
		// Each race starts from zero, also after a restart from the pause panel (time may still be frozen).
		Time.timeScale = 1f;
		gameMgr.score = 0;
		gameMgr.coins = 0;
		gameMgr.distance = 0f;
		gameMgr.miss = 0;
		gameMgr.highSpeedAll = 0f;
		gameMgr.time = 60;
		gameMgr.over = false;
		gameMgr.addTime = false;
		gameMgr.UpdateScore();
		PanelBase<GameInfoView>.Instance.txtTime.text = "60";
		gameMgr.InitPlayer();
		gameMgr.start = true;
	}

	private void Update()
	{
		if (!GameMgr.Instance.over)
		{
			GameMgr.Instance.GameUpdate();
		}
	}
}
