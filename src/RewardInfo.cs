/// <summary>
/// Holds the reward time string as read from JSON in DataInfo and GetInstallApp.
/// </summary>
[System.Serializable]
public class RewardInfo {
	public string time;
}
