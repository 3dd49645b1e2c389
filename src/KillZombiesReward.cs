/*
 * Adds a kill target and a kill count to a daily achievement. It is stored as one
 * semicolon-separated string: the DailyAchievementSerializer's output followed by both counts.
 */
using UnityEngine;


public class KillZombiesReward : DailyAchievement
{
    public int ZombiesToKill { get; set; }
    public int ZombiesKilled { get; set; }
}

public class KillZombiesRewardSerializer : PlayerPrefsStringDataSerializer<KillZombiesReward> {

    private DailyAchievementSerializer dachSerializer = new DailyAchievementSerializer();
    public string Save(KillZombiesReward data)
    {
        //try to first save the daily achievement (this does not allow for save methods in child classes)
        //!!! zombiesToKill = int and can not be null
        string dsavedString = dachSerializer.Save(data);
        // For example, with target 50 and kills 12, the base string gets ";50;12" appended.
        return string.Format("{0};{1};{2}", dsavedString,data.ZombiesToKill,data.ZombiesKilled);
    }

    public KillZombiesReward Load(string source)
    {
        KillZombiesReward data = new KillZombiesReward();
        // Cast to a variable of the base type because a ref argument must match the parameter type
        // exactly.
        DailyAchievement dacht = (DailyAchievement)data;
        dachSerializer.Load(source, ref dacht);

        string[] donationAchievements = source.Split(';');
        // Indices 5 and 6 assume the base string splits into exactly five fields. A shorter string
        // throws IndexOutOfRangeException, and non-numeric text throws in int.Parse.
        data.ZombiesToKill = int.Parse(donationAchievements[5]);
        data.ZombiesKilled = int.Parse(donationAchievements[6]);
        return data;
    }

    public void Load(string source, ref KillZombiesReward data)
    {
        DailyAchievement dacht = (DailyAchievement)data;
        dachSerializer.Load(source, ref dacht);

        string[] donationAchievements = source.Split(';');
        data.ZombiesToKill = int.Parse(donationAchievements[5]);
        data.ZombiesKilled = int.Parse(donationAchievements[6]);
               
    }
}
