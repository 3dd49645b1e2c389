/// <summary>
/// Daily achievement counting uses of a named object toward a target.
/// </summary>
public class ObjectUsedReward : DailyAchievement
{
	public string ObjectToUse { get; set; }

	public int Uses { get; set; }

	public int CurrentUses { get ; set; }
}
