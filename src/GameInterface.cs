// Receives the rewards of the ad network (see AdsManager.GetFreeCoins).
public abstract class GameInterface
{
	public static GameInterface gameInterface;

	public void SetInterface(GameInterface gi)
	{
		gameInterface = gi;
	}

	public abstract void AddCoins(int coins);
}
