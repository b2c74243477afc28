/// <summary>
/// Groups shared enums; GameOverType names the three game-over causes that GameUI's handler
/// switches on.
/// </summary>
public static class Enums
{
	public enum GameOverType
	{
		timeIsOver,
		healthIsOver,
		ballCollision
	}
}
