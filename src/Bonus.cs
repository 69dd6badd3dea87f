using UnityEngine;

// The bonus wheel: a spin of spinTime seconds that stops on a random coin prize.
public class Bonus : MonoBehaviour
{
	public bool IsOK = true;

	public Transform wheel;

	public float spinTime = 2f;

	public int[] prizes = { 100, 200, 300, 500, 1000, 2000 };

	private int index;

	private float timer;

	public void StartBonusGame()
	{
		IsOK = false;
		timer = 0f;
		index = Random.Range(0, prizes.Length);
	}

	private void Update()
	{
		if (IsOK)
		{
			return;
		}
		timer += Time.deltaTime;
		float t = Mathf.Clamp01(timer / spinTime);
		// Three turns, slowing down onto the prize's slice.
		wheel.localEulerAngles = new Vector3(0f, 0f, -Mathf.Lerp(0f, 1080f + index * 360f / prizes.Length, t * (2f - t)));
		if (t >= 1f)
		{
			int prize = prizes[index];
			PlayerManager.Instance.AddCoins(prize);
			MessageWindow.Instance.ShowMessage("Get " + prize + " Coins");
			PanelBase<CarsView>.Instance.UpdateCoin();
			IsOK = true;
		}
	}
}
