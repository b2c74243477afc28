/// <summary>
/// Holds the tag strings that scripts share, so each spelling, such as the lowercase "bullet", is
/// kept in one place; the fields are static but can still be reassigned.
/// </summary>
public class Tags
{
	public static string HELPER= "Helper";
	public static string PLAYER = "Player";
	public static string BULLET = "bullet";
	public static string BALL= "Ball";
	public static string BONUS = "Bonus";
	public static string TURRET = "turette";

	public static string WALL_COLLIDER_TOP = "WallColliderTop";
	public static string WALL_COLLIDER_BOTTOM = "WallColliderBottom";
	public static string WALL_COLLIDER_RIGHT = "WallColliderRight";
	public static string WALL_COLLIDER_LEFT = "WallColliderLeft";
}
