/*
 * Stores an object-used reward as semicolon-separated text: the daily achievement's own text, then
 * the object name, target uses and current uses. Both Load overloads read that text back.
 */
using System;

public class ObjectUsedRewardSerializer : PlayerPrefsStringDataSerializer<ObjectUsedReward>
{
	private DailyAchievementSerializer dachSerializer = new DailyAchievementSerializer();

	public string Save (ObjectUsedReward data)
	{
		string dach = dachSerializer.Save(data);

		return string.Format("{0};{1};{2};{3}", dach, 
		                     data.ObjectToUse,
		                     data.Uses,
		                     data.CurrentUses);
	}

	public ObjectUsedReward Load (string source)
	{
		ObjectUsedReward rew = new ObjectUsedReward();

		DailyAchievement daux = rew;
		dachSerializer.Load(source, ref daux);

		// Indices 5 to 7 assume the daily achievement text takes exactly five fields and that the
		// object name holds no semicolon. int.Parse throws on malformed counts.
		var datas = source.Split(new char[]{';'});
		rew.ObjectToUse = datas[5];
		rew.Uses = int.Parse(datas[6]);
		rew.CurrentUses = int.Parse(datas[7]);

		return rew;
	}

	public void Load (string source, ref ObjectUsedReward data)
	{
		DailyAchievement daux = data;
		dachSerializer.Load(source, ref daux);

		var datas = source.Split(new char[]{';'});
		data.ObjectToUse = datas[5];
		data.Uses = int.Parse(datas[6]);
		data.CurrentUses = int.Parse(datas[7]);
	}
}
