/// <summary>
/// One more-apps entry as Parse.GetMoreApp reads it from a JSON array.
/// </summary>
[System.Serializable]
public class MoreVo {
	public string title;
	public string description;
	public string star;
	public string thumbnailUrl;
	public string appUrl;
}
