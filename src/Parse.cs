/*
 * Maps JSON text onto the project's data classes with Json.NET, and no method lets an error
 * escape: GetFullScreen and GetRateUrl give null, GetMoreApp an empty list, also for a JSON null.
 * GetInstallApp writes its ref outputs only once every lookup has succeeded, so on failure the
 * caller's values stay.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Parse {
	public DataInfo GetFullScreen(string text) {
		try {
			return JObject.Parse(text).ToObject<DataInfo>();
		} catch {
			return null;
		}
	}

	public List<MoreVo> GetMoreApp(string text) {
		try {
			List<MoreVo> list = JsonConvert.DeserializeObject<List<MoreVo>>(text);
			if (list != null) {
				return list;
			}
		} catch {}
		return new List<MoreVo>();
	}

	public string GetRateUrl(string text) {
		try {
			return (string)JObject.Parse(text)["url"];
		} catch {
			return null;
		}
	}

	public List<InstallItem> GetInstallApp(string text, ref RewardInfo rewardInfo, ref string extraData) {
		try {
			JObject json = JObject.Parse(text);
			List<InstallItem> list = json["installApp"].ToObject<List<InstallItem>>();
			RewardInfo info = json["rewardInfo"].ToObject<RewardInfo>();
			extraData = (string)json["extraData"];
			rewardInfo = info;
			return list;
		} catch {
			return new List<InstallItem>();
		}
	}
}
