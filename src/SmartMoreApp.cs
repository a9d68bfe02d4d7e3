/// <summary>
/// One smart more-apps entry in DataInfo: url and image strings.
/// </summary>
[System.Serializable]
public class SmartMoreApp {
	public string url;
	public string image;
}
