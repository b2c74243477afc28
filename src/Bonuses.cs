/// <summary>
/// Lists the bonus kinds as plain enum values numbered from zero in declaration order.
/// </summary>
public enum Bonuses
{
		OneCoin,
		ThreeCoins,
		ConventionalBoom,
		BoomWithSpikes,
		AlarmClock,
		Spring,
		ProtectiveShield,
		Dollar,
		HandHeldTurret,
		MDeceleration
}
