// State kept by GameManager.
public static class GameR
{
	public static GameStateRALMEVEL gameState;

	public static string packageName;
}
