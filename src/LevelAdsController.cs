using UnityEngine;

public class LevelAdsController : MonoBehaviour
{
	/// <summary>
	/// Set while the level ads popup is open; the map and level buttons ignore input meanwhile.
	/// </summary>
	public static bool isPopupLevelAds;
}
