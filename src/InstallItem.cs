/// <summary>
/// One entry of the installApp array that Parse.GetInstallApp reads: a link and coins.
/// </summary>
[System.Serializable]
public class InstallItem {
	public string installUrl;
	public int coin;
}
