/// <summary>
/// A daily goal: its type, the day it belongs to, the coins it rewards, and whether it is done and
/// its reward claimed. DailyAchievementSerializer stores these as the first five ';' fields.
/// </summary>
public class DailyAchievement
{
	public DailyAchievementType Type { get; set; }

	public int Day { get; set; }

	public int Reward { get; set; }

	public bool Completed { get; set; }

	public bool Claimed { get; set; }
}
