using UnityEngine;
using System.Collections;
using System.IO;
using SimpleJSON;

public partial class NewsLoader
{
	/// <summary>
	/// Stores downloaded news for LoadFromDisk: each news image is fetched into the news images
	/// folder and its "imgurl" pointed at the local file, then the whole block is written as
	/// news_local.json. The last value yielded is the NEWS_UPDATERESULT.
	/// </summary>
	private IEnumerator parseJSONNews(JSONNode json)
	{
		createDirectory();
		bool errors = false;
		int index = 0;
		foreach (JSONNode jsonNews in json["newsblock"].Childs)
		{
			string imgurl = jsonNews["imgurl"];
			if (!string.IsNullOrEmpty(imgurl))
			{
				WWW img = new WWW(imgurl);
				yield return img;
				string localPath = string.Format("{0}/news/imgs/{1}/{2}{3}", buildStoragePath(), langToCode(), IMG_PREFIX, index);
				if (string.IsNullOrEmpty(img.error))
					File.WriteAllBytes(localPath, img.bytes);
				else
				{
					errors = true;
					localPath = string.Empty;
				}
				jsonNews["imgurl"] = localPath;
				img.Dispose();
			}
			index++;
		}
		File.WriteAllText(string.Format("{0}/news/{1}/news_local.json", buildStoragePath(), langToCode()), json.ToString());
		yield return errors ? NEWS_UPDATERESULT.UPDATED_WITH_ERRORS : NEWS_UPDATERESULT.CORRECT;
	}
}
