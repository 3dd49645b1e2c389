using System;

/// <summary>
/// Writes a DailyAchievement as five ';'-separated fields (type;day;reward;completed;claimed), the
/// first part of the strings of the child achievements' serializers.
/// </summary>
public class DailyAchievementSerializer : PlayerPrefsStringDataSerializer<DailyAchievement>
{
	public string Save(DailyAchievement data)
	{
		return string.Format("{0};{1};{2};{3};{4}", (int)data.Type, data.Day, data.Reward, data.Completed ? 1 : 0, data.Claimed ? 1 : 0);
	}

	public DailyAchievement Load(string source)
	{
		DailyAchievement data = new DailyAchievement();
		Load(source, ref data);
		return data;
	}

	public void Load(string source, ref DailyAchievement data)
	{
		string[] datas = source.Split(';');
		data.Type = (DailyAchievementType)int.Parse(datas[0]);
		data.Day = int.Parse(datas[1]);
		data.Reward = int.Parse(datas[2]);
		data.Completed = datas[3] == "1";
		data.Claimed = datas[4] == "1";
	}
}
